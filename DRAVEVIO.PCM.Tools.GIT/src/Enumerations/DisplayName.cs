using System;

namespace DRAVEVIO.PCM.Tools.GIT.Enumerations
{
    /// <summary>
    /// DisplayName is an attribute class to wrap a display name to an enum constants.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class DisplayName : Attribute
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="value">Display Name.</param>
        public DisplayName(string value)
        {
            // The value is stored exactly as given, with no check for null or empty.
            this.value = value;
        }

        /// <summary>
        /// It represents the associated display name.
        /// </summary>
        public string Value
        {
            get { return value; }
            // Changing this value affects only the instance returned by that reflection call, not
            // the declared attribute.
            set { this.value = value; }
        }
        private string value;
    }
}
