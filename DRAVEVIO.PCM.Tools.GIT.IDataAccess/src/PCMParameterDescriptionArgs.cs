/*
 * Carries an array of parameter descriptions together with the function block they belong to, so
 * both can pass through an event handler as one argument.
 */
using System;
using DRAVEVIO.PCM.PCMInterfaces.Communication;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;

namespace DRAVEVIO.PCM.Tools.GIT.IDataAccess
{
    public class PCMParameterDescriptionArgs : EventArgs
    {
        private PCMParameterDescription[] paramsDesc;
        private FunctionBlock function;

        public FunctionBlock Function
        {
            get { return function; }
            set { function = value; }
        }

        public  PCMParameterDescription[] ParamsDesc
        {
            get { return paramsDesc; }
            set { paramsDesc = value; }
        }

        public PCMParameterDescriptionArgs()
        { 
        }

        /// <summary>
        /// Stores the array reference as given, so later changes to that array show through
        /// ParamsDesc.
        /// </summary>
        public PCMParameterDescriptionArgs( PCMParameterDescription[] paramsDesc, FunctionBlock function)
        {
            this.paramsDesc = paramsDesc;
            this.function = function;
        }
    }
}
