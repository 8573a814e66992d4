/*
 * Declares an empty serializable class whose only member is a parameterless constructor that does
 * nothing.
 */
using System;

namespace DRAVEVIO.PCM.DataTypes
{
	[Serializable]
	public class ComplexStatistics
	{
		public ComplexStatistics()
		{
		}
	}
}
