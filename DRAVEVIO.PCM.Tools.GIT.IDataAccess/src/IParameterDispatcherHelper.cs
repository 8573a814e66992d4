using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using System;

namespace DRAVEVIO.PCM.Tools.GIT.IDataAccess
{
    /// <summary>
    /// To trigger for GlobalSettingChanged.
    /// </summary>
    /// <param name="functionBlock">functionBlock</param>
    public delegate void ParameterChangedForFunction(FunctionBlock functionBlock);

    /// <summary>
    /// To trigger for parameter dispatcher completed.
    /// </summary>
    /// <param name="status">status</param>
    public delegate void ParameterDispatcherCompleted(bool status);

    /// <summary>
    /// As a part of GIT ,this event is fired for the functions
    /// which support the feature of ParameterRestoredToDefaultState.
    /// </summary>
    public delegate void ParametersRestoredToDefault(IPCMNavigatorStructureObject[] nsoList);

    /// <summary>
    /// Defines the API's performing the following tasks with ParameterDispatcher
    /// 1) To perform operations on parameters in Functions.
    /// 2) Provides fine grained access to parameters
    /// </summary>
    public interface IParameterDispatcherHelper : IDisposable
    {
        /// <summary>
        /// Occurs when the ParameterDispatcher is ready to read parameters
        /// </summary>
        event EventHandler<PCMParameterDescriptionArgs> ParameterDispatcherReady;

        /// <summary>
        /// This event is fired when setting is changed in global setting.
        /// </summary>
        event ParameterChangedForFunction ParameterChanged;

        /// <summary>
        /// This event is fired when Parameter Dispatcher is completed.
        /// </summary>
        event ParameterDispatcherCompleted ParameterDispatcherJobCompleted;

        /// <summary>
        /// As a part of GIT ,this event is fired for the functions
        /// which support the feature of ParameterRestoredToDefaultState.
        /// </summary>
        event ParametersRestoredToDefault ParameterRestoredToDefaultState;

        /// <summary>
        /// IED Communication status.
        /// </summary>
        bool IsIEDOnline { get; }

        /// <summary>
        /// Indicates whether Parameters are read successfully or not.
        /// </summary>
        bool IsParameterReadSuccessful { get; }

        /// <summary>
        ///  Indicates Parameter Consistancy
        /// </summary>
        bool AreParameterConsistent { get; }

        /// <summary>
        /// Timestamp of latest measurment sample on which above calculation is performed
        /// </summary>
        DateTime TimeStamp { get; }

        /// <summary>
        /// Initializes the specified selected NSO.
        /// </summary>
        /// <param name="iedNSO">Selected NSO</param>
        void Initialize(IPCMNavigatorStructureObject iedNSO);

        /// <summary>
        /// For the given function, Reads the parameters.
        /// </summary>
        /// <param name="functionBlock">selectedFunction</param>
        void ReadParameters(FunctionBlock functionBlock);

        /// <summary>
        ///  IParameterDispatcher.ReadParameters() has a Parameter Consistency Feature.
        ///  This feature is meant for checking the variance in parameters reading in case of Partial Configuration.
        /// </summary>
        bool AreParametersConsistent(PCMParameterDescriptionArgs e);

        /// <summary>
        /// Get the current setting group number 
        /// </summary>
        int GetActiveSettingGroupNumber();
        /// <summary>
        /// As a part of GIT for trip result we need to set TripBlock value corresponding to Zone enabled.
        /// ReadParameters function requires that the parameters are set before hand if we just read the TripBlock parameter we do not have Zone Enabled
        /// This method should be called after read of Zone Enabled parameters and before read of parameters common to all zones. 
        /// </summary>
        /// <param name="functionBlock">functionBlock</param>
        /// <param name="strTripValue">strTripValue</param>
        void WriteTripBlockParameter(FunctionBlock functionBlock, string strTripValue);
    }
}
