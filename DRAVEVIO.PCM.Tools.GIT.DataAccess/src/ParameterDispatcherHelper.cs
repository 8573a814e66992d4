/*
 * Wraps a device parameter dispatcher and the parameter data server for one selected IED so
 * callers can read a function block's parameters from the device, write its trip block value, and
 * compare read values with the local configuration. Initialize must run first. It creates the wait
 * handle, finds the data server and subscribes to its change events, and gets the dispatcher from
 * the IED's object type. ReadParameters and WriteTripBlockParameter start an asynchronous
 * dispatcher job and block on a shared ManualResetEvent that the job ready and job status handlers
 * set. Results and failures therefore flow back through those handlers into the isIEDOnline and
 * isParameterReadSuccessful flags and the public events. Data server notifications become
 * ParameterChanged and ParameterRestoredToDefaultState events for subscribers.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.Communication;
using DRAVEVIO.PCM.PCMInterfaces.Data.ParameterDataServer;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using DRAVEVIO.PCM.Tools.GIT.GITInterfaces;
using DRAVEVIO.PCM.Tools.GIT.IDataAccess;
using DRAVEVIO.PCM.Utility.Exceptions;
using DRAVEVIO.PCM.Utility.Logging;

namespace DRAVEVIO.PCM.Tools.GIT.DataAccess
{
    /// <summary>
    /// Holds state for one IED per instance. The flags and timeStamp are overwritten by each job,
    /// so they describe only the most recent read or write.
    /// </summary>
    public class ParameterDispatcherHelper : IParameterDispatcherHelper, IDisposable
    {
        /// <summary>
        /// Navigator structure object containing the currentIED
        /// </summary>
        private IPCMNavigatorStructureObject selectedIedNSO;

        /// <summary>
        /// Data dispatcher
        /// </summary>
        private IPCMParameterDispatcher_v14 parameterDispatcher;

        /// <summary>
        /// Function block whose parameters are read
        /// </summary>
        private FunctionBlock functionBlock;

        /// <summary>
        /// The parameter data server
        /// </summary>
        protected IParameterDataServer parameterDataServer;

        /// <summary>
        /// whether IED ONLINE or not
        /// </summary>
        private bool isIEDOnline;

        /// <summary>
        /// whether the parameters are read successfully to populate the edit grid
        /// </summary>
        private bool isParameterReadSuccessful;

        /// <summary>
        /// timeStamp when the parameter descriptions are read from the IED.
        /// </summary>
        private DateTime timeStamp;

        /// <summary>
        /// Whether the downloaded parameters are consistent with the current local IED configuration
        /// </summary>
        private bool consistent;

        /// <summary>
        /// Raised from the job ready handler after a successful read. It carries a copy of the
        /// returned descriptions and the function block from the last ReadParameters call, which
        /// subscribers can pass to AreParametersConsistent.
        /// </summary>
        public event EventHandler<PCMParameterDescriptionArgs> ParameterDispatcherReady;

        /// <summary>
        /// Raised with false when either dispatcher handler sees a failed job, and with true after
        /// a successful read has ended its session.
        /// </summary>
        public event ParameterDispatcherCompleted ParameterDispatcherJobCompleted;

        /// <summary>
        /// Event notified when parameters changed
        /// </summary>
        public event ParameterChangedForFunction ParameterChanged;

        /// <summary>
        /// Event notified when Parameters are restored to default settings
        /// </summary>
        public event ParametersRestoredToDefault ParameterRestoredToDefaultState;

        /// <summary>
        /// ManualResetEvent used for blocking call
        /// </summary>
        private ManualResetEvent manualResetEventForBlockingCall;

        /// <summary>
        /// Maximum time in milliseconds to wait for a parameter read job
        /// </summary>
        private const int READPARAMETERWAITINTERVAL = 3 * 60 * 1000;

        /// <summary>
        /// Initialize the basic parameters
        /// </summary>
        /// <param name="selectedIedNSO"></param>
        public void Initialize(IPCMNavigatorStructureObject selectedIedNSO)
        {
            // The wait handle starts unsignalled and is shared by every read and write job.
            // Initialize must run before ReadParameters or WriteTripBlockParameter, since both use
            // this handle and the dispatcher.
            manualResetEventForBlockingCall = new ManualResetEvent(false);
            this.selectedIedNSO = selectedIedNSO;
            parameterDataServer = selectedIedNSO.Kernel.GetServiceTool("ParameterDataServer") as IParameterDataServer;
            parameterDataServer.parameterChanged += parameterDataServer_parameterChanged;
            parameterDataServer.defaultsRestored += parameterDataServer_defaultsRestored;
            parameterDataServer.connectivityDataChanged += parameterDataServer_connectivityDataChanged;
            // The broker interfaces are looked up by name on the IED's object type. The variant
            // that takes the IED object is tried first, so a type implementing both gets a
            // dispatcher bound to this IED. If neither is found, parameterDispatcher stays null
            // and Dispose skips it.
            if (selectedIedNSO.PCMObjectType.GetType().GetInterface("IPCMParameterDispatcherBrokerWithIedNso") != null)
            {
                var parameterDispatcherBroker = (IPCMParameterDispatcherBrokerWithIedNso)selectedIedNSO.PCMObjectType;
                parameterDispatcher = (IPCMParameterDispatcher_v14)parameterDispatcherBroker.GetParameterDispatcher(selectedIedNSO);
                parameterDispatcher.ParameterJobReadyEvent += parameterDispatcher_ParameterJobReadyEvent;
                parameterDispatcher.ParameterJobStatusEvent += parameterDispatcher_ParameterJobStatusEvent;
            }
            else if (selectedIedNSO.PCMObjectType.GetType().GetInterface("IPCMParameterDispatcherBroker") != null)
            {
                var parameterDispatcherBroker = (IPCMParameterDispatcherBroker)selectedIedNSO.PCMObjectType;
                parameterDispatcher = (IPCMParameterDispatcher_v14)parameterDispatcherBroker.GetParameterDispatcher();
                parameterDispatcher.ParameterJobReadyEvent += parameterDispatcher_ParameterJobReadyEvent;
                parameterDispatcher.ParameterJobStatusEvent += parameterDispatcher_ParameterJobStatusEvent;
            }
        }

        /// <summary>
        /// connectivityDataChanged event handler
        /// </summary>
        /// <param name="nsoList"></param>
        private void parameterDataServer_connectivityDataChanged(IPCMNavigatorStructureObject[] nsoList)
        {
            // Connectivity changes are reported through the same event as restored defaults, so
            // subscribers handle both with the affected object list in the same way.
            if (ParameterRestoredToDefaultState != null)
            {
                ParameterRestoredToDefaultState(nsoList); //notify the subscribers about defaults restored
            }
        }

        /// <summary>
        /// defaultsRestored event handler
        /// </summary>
        /// <param name="nsoList"></param>
        private void parameterDataServer_defaultsRestored(IPCMNavigatorStructureObject[] nsoList)
        {
            if (ParameterRestoredToDefaultState != null)
            {
                ParameterRestoredToDefaultState(nsoList); //notify the subscribers about defaults restored
            }
        }

        /// <summary>
        /// Reads the parameters of the ied
        /// </summary>
        /// <param name="functionBlock"></param>
        public void ReadParameters(FunctionBlock functionBlock)
        {
            try
            {
                // The connection helper's state is checked before any session opens. An offline
                // IED therefore fails fast with both flags cleared and no job started, and the
                // catch below still runs EndSession and Exit for it.
                if (!DataAccessFactory.GetDataAccessFactory(selectedIedNSO).GetIEDConnectionHelper().IsIEDOnline)
                {
                    isParameterReadSuccessful = false;
                    isIEDOnline = false;
                    throw new IEDOffLineException(Dyn_Resources.IED_OFFLINE_MSG);
                }
                // The function block is stored so the ready handler can attach it to
                // ParameterDispatcherReady. It is set after the offline check, so an offline call
                // leaves the previous block in place.
                this.functionBlock = functionBlock;
                var paDSHelper = DataAccessFactory.GetDataAccessFactory(selectedIedNSO).GetPaDSHelper(functionBlock);
                var cDSHelper = DataAccessFactory.GetDataAccessFactory(selectedIedNSO).GetCDSHelper();
                var parameters = paDSHelper.GetParameters();
                var parameterDescriptionList = new List<PCMParameterDescription>();
                var editdParametersList = new List<IEditedParameter>();
                // Each data server parameter yields one description carrying only its native name
                // and one edited-parameter entry. Both are added in the same order, so the two
                // arrays stay index-aligned for the read job.
                foreach (var parameter in parameters)
                {
                    parameterDescriptionList.Add(new PCMParameterDescription(parameter.TypeData.NativeName));
                    editdParametersList.Add(paDSHelper.GetEditedParameter(parameter));
                }

                parameterDispatcher.BeginSession(selectedIedNSO);
                // The event is cleared before the job starts, so a job callback that comes at once
                // still ends the wait below.
                manualResetEventForBlockingCall.Reset();
                parameterDispatcher.StartParameterReadJob(parameterDescriptionList.ToArray(), ParameterJobControl.FromDevice, editdParametersList.ToArray(), false);

                // Waits up to READPARAMETERWAITINTERVAL, 3 * 60 * 1000 = 180000 ms or three
                // minutes, for a handler to set the event, and a timeout is reported as the IED
                // being offline. A failed job also releases the wait but returns normally, so
                // callers check IsParameterReadSuccessful afterwards.
                if (!manualResetEventForBlockingCall.WaitOne(READPARAMETERWAITINTERVAL))
                {
                    throw new IEDOffLineException(Dyn_Resources.IED_OFFLINE_MSG);
                }
            }
            catch (Exception _exc)
            {
                // Any failure, including the offline check and the timeout, closes the session and
                // exits the dispatcher before the exception is rethrown. On success the ready
                // handler does this instead.
                parameterDispatcher.EndSession();
                parameterDispatcher.Exit();
                throw _exc;
            }
        }

        /// <summary>
        /// Compares each read value with the local data server value of the same name and stops at
        /// the first mismatch. Entries with a null read value or no local parameter of that name
        /// are skipped, so an empty list yields true. The result is also kept for
        /// AreParameterConsistent.
        /// </summary>
        public bool AreParametersConsistent(PCMParameterDescriptionArgs e)
        {
            consistent = true;
            var paDSHelper = DataAccessFactory.GetDataAccessFactory(selectedIedNSO).GetPaDSHelper(e.Function);

            foreach (PCMParameterDescription paramDescription in e.ParamsDesc)
            {
                if ((paramDescription.Value != null) && (paDSHelper[paramDescription.Name] != null))
                {
                    // Integer parameters are compared as doubles parsed with the invariant
                    // culture. A local "5" and a read " 5.0" both become 5.0 and match, while a
                    // non-numeric string makes Convert throw out of this method.
                    if (paDSHelper[paramDescription.Name].TypeData.Type == ParameterType.INTEGER)
                    {
                        double currentValueToDouble = Convert.ToDouble(paDSHelper[paramDescription.Name].GetValue().ToString().Trim(), System.Globalization.CultureInfo.InvariantCulture);
                        double modifiedValueToDouble = Convert.ToDouble(paramDescription.Value.ToString().Trim(), System.Globalization.CultureInfo.InvariantCulture);

                        if (!currentValueToDouble.Equals(modifiedValueToDouble))
                        {
                            consistent = false;
                            break;
                        }
                    }
                    else if (!paDSHelper[paramDescription.Name].GetValue().ToString().Trim().Equals(paramDescription.Value.ToString().Trim()))
                    {
                        // Every other type is compared as trimmed strings with exact,
                        // case-sensitive equality, so "On" and "ON" count as different.
                        consistent = false;
                        break;
                    }
                }
            }
            return consistent;
        }

        /// <summary>
        /// ParameterJobStatusEvent event handler
        /// </summary>
        /// <param name="status"></param>
        /// <param name="description"></param>
        /// <param name="count"></param>
        /// <param name="totalCount"></param>
        private void parameterDispatcher_ParameterJobStatusEvent(ParameterJobStatus status, PCMParameterDescription[] description, int count, int totalCount)
        {
            try
            {
                // A failure is counted only for a non-Open job status whose first description
                // reports something other than Success, and other status reports are ignored. A
                // failure clears both flags and sets the event, so the blocked read or write
                // returns at once instead of waiting out its timeout.
                if ((status != ParameterJobStatus.Open) && description != null && description[0].Status != ParameterJobStatus.Success)
                {
                    isIEDOnline = false;
                    isParameterReadSuccessful = false;
                    manualResetEventForBlockingCall.Set();
                    if (ParameterDispatcherJobCompleted != null)
                    {
                        ParameterDispatcherJobCompleted(isParameterReadSuccessful);
                    }
                }
            }
            catch (Exception exc)
            {
                // Errors are caught here, so nothing is thrown back into the dispatcher's
                // callback. The exception objects are built from the message and from the full
                // exception text.
                new PCMToolException(exc.Message, Category.Error);
                new PCMToolException(exc.ToString(), Category.InternalError);
            }
        }

        /// <summary>
        /// parameterDataServer_parameterChanged event handler
        /// </summary>
        /// <param name="nativeName"></param>
        /// <param name="nso"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        /// <param name="userName"></param>
        /// <param name="computerName"></param>
        private void parameterDataServer_parameterChanged(string nativeName, IPCMNavigatorStructureObject nso, object oldValue, object newValue, string userName, string computerName)
        {
            try
            {
                // Only two function captions are watched. STTIPHIZ maps to Stator and ROTIPHIZ maps
                // to Rotor, and changes on any other object are ignored.
                if (nso.Caption.Contains("STTIPHIZ"))
                {
                    if (oldValue != newValue)
                    {
                        // Finds the Stator block parameter whose caption contains "ToolBlock", and
                        // if several match, the last one wins. A change to that parameter raises
                        // no ParameterChanged, so only other Stator edits are reported.
                        var parameters = DataAccessFactory.GetDataAccessFactory(selectedIedNSO).GetPaDSHelper(FunctionBlock.Stator).GetParameters();
                        IParameter toolBlockParameter = null;
                        foreach (var parameter in parameters)
                        {
                            if (parameter.TypeData.Caption.Contains("ToolBlock"))
                            {
                                toolBlockParameter = parameter;
                            }
                        }
                        if (toolBlockParameter != null && toolBlockParameter.TypeData.NativeName.Equals(nativeName))
                        {
                            //Ignore ToolBlock parameter
                            return;
                        }
                        if (ParameterChanged != null)
                        {
                            ParameterChanged(FunctionBlock.Stator);
                        }
                    }
                }
                else if (nso.Caption.Contains("ROTIPHIZ"))
                {
                    // Same handling as the Stator branch, using the Rotor block's parameters and
                    // raising ParameterChanged with FunctionBlock.Rotor.
                    if (oldValue != newValue)
                    {
                        var parameters = DataAccessFactory.GetDataAccessFactory(selectedIedNSO).GetPaDSHelper(FunctionBlock.Rotor).GetParameters();
                        IParameter toolBlockParameter = null;
                        foreach (var parameter in parameters)
                        {
                            if (parameter.TypeData.Caption.Contains("ToolBlock"))
                            {
                                toolBlockParameter = parameter;
                            }
                        }
                        if (toolBlockParameter != null && toolBlockParameter.TypeData.NativeName.Equals(nativeName))
                        {
                            //Ignore ToolBlock parameter
                            return;
                        }
                        if (ParameterChanged != null)
                        {
                            ParameterChanged(FunctionBlock.Rotor);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                new PCMToolException(exc.Message, Category.Error);
                new PCMToolException(exc.ToString(), Category.InternalError);
            }
        }

        /// <summary>
        /// ParameterJobReadyEvent event handler
        /// </summary>
        /// <param name="status"></param>
        /// <param name="description"></param>
        private void parameterDispatcher_ParameterJobReadyEvent(ParameterJobStatus status, PCMParameterDescription[] description)
        {
            try
            {
                // A read counts as successful only when the job is Open and its first description
                // reports Success. Anything else clears both flags, releases the wait and reports
                // completion as failed, without closing the session here.
                if (status == ParameterJobStatus.Open && description[0].Status == ParameterJobStatus.Success)
                {
                    isIEDOnline = true;
                }
                else
                {
                    isIEDOnline = false;
                    isParameterReadSuccessful = false;
                    manualResetEventForBlockingCall.Set();
                    if (ParameterDispatcherJobCompleted != null)
                    {
                        ParameterDispatcherJobCompleted(isParameterReadSuccessful);
                    }
                    return;
                }
                // The array itself is copied for subscribers, while the description objects inside
                // it are shared with the dispatcher.
                var parameterDescriptions = new PCMParameterDescription[description.Length];
                description.CopyTo(parameterDescriptions, 0);
                isParameterReadSuccessful = true;
                // The wait is released before subscribers run. A ReadParameters call blocked on
                // another thread can therefore continue while ParameterDispatcherReady is still
                // being handled.
                manualResetEventForBlockingCall.Set();
                if (ParameterDispatcherReady != null)
                {
                    // TimeStamp is updated only when something listens to
                    // ParameterDispatcherReady. Otherwise it keeps its earlier value, which is
                    // DateTime.MinValue before the first such read.
                    timeStamp = DateTime.Now;
                    ParameterDispatcherReady(this, new PCMParameterDescriptionArgs(parameterDescriptions, functionBlock));
                }
                // The session opened by ReadParameters is closed here only on the success path.
                // The catch block in ReadParameters covers the failure paths that throw.
                parameterDispatcher.EndSession();
                parameterDispatcher.Exit();
                isParameterReadSuccessful = true;
                if (ParameterDispatcherJobCompleted != null)
                {
                    ParameterDispatcherJobCompleted(isParameterReadSuccessful);
                }
            }
            catch (Exception exc)
            {
                new PCMToolException(exc.Message, Category.Error);
                new PCMToolException(exc.ToString(), Category.InternalError);
            }
        }

        /// <summary>
        /// Write Parameters onto Ied
        /// </summary>
        public void WriteTripBlockParameter(FunctionBlock functionBlock, string strTripValue)
        {
            try
            {
                // The flag is cleared up front, and the ready handler is the only place that sets
                // it back to true.
                isParameterReadSuccessful = false;
                parameterDispatcher.BeginSession(selectedIedNSO);
                var parameters = DataAccessFactory.GetDataAccessFactory(selectedIedNSO).GetPaDSHelper(functionBlock).GetParameters();
                var parameterDescriptionList = new List<PCMParameterDescription>();
                foreach (var parameter in parameters)
                {
                    // Only parameters whose caption is exactly "ToolBlock" get strTripValue. If
                    // none match, a write job with an empty array is still started.
                    if (parameter.TypeData.Caption.Equals("ToolBlock"))
                    {
                        parameterDescriptionList.Add(new PCMParameterDescription(parameter.TypeData.NativeName, strTripValue));
                    }
                }
                manualResetEventForBlockingCall.Reset();
                parameterDispatcher.StartParameterWriteJob(parameterDescriptionList.ToArray(), ParameterJobControl.FromDevice);
                // The write waits a third of the read interval, 180000 / 3 = 60000 ms or one
                // minute, and a timeout is reported as the IED being offline.
                if (!manualResetEventForBlockingCall.WaitOne(READPARAMETERWAITINTERVAL / 3))
                {
                    throw new IEDOffLineException(Dyn_Resources.IED_OFFLINE_MSG);
                }
            }
            catch (Exception _exc)
            {
                // As in ReadParameters, failures close the session and exit the dispatcher before
                // rethrowing.
                parameterDispatcher.EndSession();
                parameterDispatcher.Exit();
                throw _exc;
            }
        }

        /// <summary>
        /// Set false by the offline check and by any failed job, and set true only when a read job
        /// reports Open with a successful first description.
        /// </summary>
        public bool IsIEDOnline
        {
            get { return isIEDOnline; }
        }

        public bool IsParameterReadSuccessful
        {
            get { return isParameterReadSuccessful; }
        }

        /// <summary>
        /// Holds the result of the most recent AreParametersConsistent call, and is false before
        /// the first call.
        /// </summary>
        public bool AreParameterConsistent
        {
            get { return consistent; }
        }

        public DateTime TimeStamp
        {
            get { return timeStamp; }
        }

        /// <summary>
        /// GetActiveSettingGroupNumber
        /// </summary>
        /// <returns></returns>
        public int GetActiveSettingGroupNumber()
        {
            // Callers get 0 when the dispatcher reports no setting groups for this IED.
            var _activeSettingGroupNumber = 0;
            if (parameterDispatcher.HasSettingGroups(selectedIedNSO))
            {
                _activeSettingGroupNumber = parameterDispatcher.GetActiveSettingGroup(selectedIedNSO);
            }
            return _activeSettingGroupNumber;
        }

        /// <summary>
        /// Dispose all the resources held on to
        /// </summary>
        public void Dispose()
        {
            // Unsubscribes every handler that Initialize attached, so the dispatcher and data
            // server no longer call into this instance. The null checks let Dispose run even if
            // Initialize never ran or found no dispatcher.
            if (parameterDispatcher != null)
            {
                parameterDispatcher.ParameterJobReadyEvent -= parameterDispatcher_ParameterJobReadyEvent;
                parameterDispatcher.ParameterJobStatusEvent -= parameterDispatcher_ParameterJobStatusEvent;
            }
            if (parameterDataServer != null)
            {
                parameterDataServer.parameterChanged -= parameterDataServer_parameterChanged;
                parameterDataServer.defaultsRestored -= parameterDataServer_defaultsRestored;
                parameterDataServer.connectivityDataChanged -= parameterDataServer_connectivityDataChanged;
            }
            GC.SuppressFinalize(this);
        }
    }
}
