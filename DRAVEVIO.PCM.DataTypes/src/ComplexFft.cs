using System;

namespace DRAVEVIO.PCM.DataTypes
{
	/// <summary>
	/// Summary description for ComplexFft.
	/// </summary>
	[Serializable]
	public class ComplexFft
	{
		/// <summary>
		/// The class holds no state; this constructor only allows the type to be created and
		/// serialized.
		/// </summary>
		public ComplexFft()
		{
		}
	}

}
