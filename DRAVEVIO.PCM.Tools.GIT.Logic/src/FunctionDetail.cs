namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    /// <summary>
    /// Indicates the function block types that are available
    /// </summary>
    public class FunctionDetail
    {
        string name;
        /// <summary>
        /// The block value and its display name are set together in the constructor and are never
        /// checked against each other.
        /// </summary>
        Enumerations.FunctionBlock value;

        /// <summary>
        /// Gets/Sets the function name of the functionality
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// KMisc/Kirated CT/VT function used
        /// </summary>
        public Enumerations.FunctionBlock Value
        {
            get { return value; }
            set { this.value = value; }
        }

        /// <summary>
        /// Constructor method
        /// </summary>
        /// <param name="value"></param>
        /// <param name="name"></param>
        public FunctionDetail(Enumerations.FunctionBlock value, string name)
        {
            // The constructor takes the value first and the name second, the reverse of the
            // property order.
            this.value = value;
            this.name = name;
        }
    }
}
