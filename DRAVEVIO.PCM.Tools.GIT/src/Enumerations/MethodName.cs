using System;

namespace DRAVEVIO.PCM.Tools.GIT.Enumerations
{
    /// <summary>
    /// MethodName is an attribute class to wrap the specified name to an enum constants.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class MethodName : Attribute
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="value">Method Name.</param>
        public MethodName(string value)
        {
            // The value must match a method name of the Multi Function API exactly, because it
            // names that method; see ViewMode.
            this.value = value;
        }

        /// <summary>
        /// It represents the associated method name of the Multi Function API.
        /// </summary>
        public string Value
        {
            get { return value; }
            // Changes made through this setter apply only to one attribute instance obtained by
            // reflection.
            set { this.value = value; }
        }
        private string value;
    }
}
