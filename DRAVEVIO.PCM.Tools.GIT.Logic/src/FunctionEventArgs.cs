using System;

namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    /// <summary>
    /// Class used to provide a function event.
    /// </summary>
    public class FunctionEventArgs : EventArgs
    {
        /// <summary>
        /// The default constructor leaves this field at the enum's default value.
        /// </summary>
        private Enumerations.FunctionBlock functionBlock;

        /// <summary>
        /// Gets function of the function block
        /// </summary>
        public Enumerations.FunctionBlock Function
        {
            get
            {
                return functionBlock;
            }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public FunctionEventArgs()
        {
        }

        /// <summary>
        /// Constructor with an argument
        /// </summary>
        /// <param name="functionBlock"></param>
        public FunctionEventArgs(Enumerations.FunctionBlock functionBlock)
        {
            this.functionBlock = functionBlock;
        }
    }
}
