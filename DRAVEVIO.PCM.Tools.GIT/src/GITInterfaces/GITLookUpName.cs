using System;

namespace DRAVEVIO.PCM.Tools.GIT.GITInterfaces
{
    /// <summary>
    /// Attribute class to wrap a certain value to an enum constants.
    /// It associates a LookUp name with an enum constant.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class GITLookUpName : Attribute
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="value">LookUp name.</param>
        public GITLookUpName(string value)
        {
            // Null is accepted and stored as given. Enumeration.GetString then returns it
            // unchanged.
            this.value = value;
        }

        /// <summary>
        /// It represents the associated LookUp string name.
        /// </summary>
        public string Value
        {
            get { return value; }
            // The setter changes only this attribute instance; each reflection lookup builds a new
            // instance from the declared argument.
            set { this.value = value; }
        }
        private string value;
    }
}
