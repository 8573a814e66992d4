#region

using System;
using System.Collections;
using System.Collections.Generic;
using DRAVEVIO.PCM.DataTypes;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.Data.ParameterDataServer;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using DRAVEVIO.PCM.Tools.GIT.GITInterfaces;
using DRAVEVIO.PCM.Tools.GIT.IDataAccess;

#endregion

namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    /// <summary>
    /// Acts as one window to all the dataaccess usage for parameter reading/writing, also encapsulates sessions
    /// handling and caching of parameter
    /// </summary>
    public class ParameterFacade
    {
        #region attributes

        /// <summary>
        /// One facade per navigator structure object, keyed by the nso itself; entries live until
        /// RemoveParameterFacade is called, so the same nso always gets the same cached helpers and
        /// session state.
        /// </summary>
        private static Hashtable parameterFacades = new Hashtable();

        private IPCMNavigatorStructureObject selectedNso;
        private IParameterDispatcherHelper paramDispHelper;
        private IPaDSHelper paDSHelper;
        private IPaDSHelper statorPaDSHelper;
        private IPaDSHelper rotorPaDSHelper;
        private MonitoringFacade monitoringFacade;
        private bool isIEDOnLine;
        private bool inUse;
        private FunctionBlock function;
        private IPaDSTerminalIDHelper paDSterminalIdHelper;

        #endregion attributes

        #region events

        /// <summary>
        /// This event indicates when the IED status changed.
        /// </summary>
        public event EventHandler<IEDStatusEventArgs> IEDStatusChanged;

        /// <summary>
        /// This event should occur when the parameter settings are changed.
        /// The delegates can perform additional actions like updating the GUI.
        /// </summary>
        public event EventHandler ParameterSettingsChanged;

        /// <summary>
        /// This event should occur when the read is complete. 
        /// The delegates can perform additional actions like updating the GUI.
        /// </summary>
        public event ParameterFacadeReadCompleted ReadCompleted;

        /// <summary>
        /// This event should occur when any parameter is changed. 
        /// The delegates can perform additional actions like updating the GUI.
        /// </summary>
        public event ParameterChangedForSelectedFunction ParameterChanged;

        /// <summary>
        /// This event should occur when any parameter is reset to default. 
        /// The delegates can perform additional actions like updating the GUI.
        /// </summary>
        public event ParameterResetToDefaultHandler ParameterResetToDefault;

        #endregion events

        #region constructor

        /// <summary>
        /// Private so that instances are only created through GetParameterFacade, which also wires
        /// the dispatcher events.
        /// </summary>
        private ParameterFacade()
        {

        }

        #endregion constructor

        #region instance creation

        /// <summary>
        /// This method returns the the ParameterFacade object associated with the given nso
        /// </summary>
        /// <param name="nso">NSO to identify the Parameter Facade Instance</param>
        /// <returns>Parameter Facade object corresponding to the given nso</returns>
        public static ParameterFacade GetParameterFacade(IPCMNavigatorStructureObject nso)
        {
            // Hashtable.Contains checks keys only; a null nso reaches Hashtable.Add and throws
            // ArgumentNullException there.
            if (parameterFacades.Contains(nso))
            {
                return (ParameterFacade)parameterFacades[nso];
            }
            else
            {
                ParameterFacade sf = new ParameterFacade();
                // The instance is registered before its fields are filled, so if a later factory
                // call throws, the half-built facade stays cached for this nso.
                parameterFacades.Add(nso, sf);
                sf.selectedNso = nso;
                // paDSHelper is not set here; it stays null until BeginSession runs, so members
                // that read it must not be used before a session has been started once.
                sf.paramDispHelper = DataAccessFactory.GetDataAccessFactory(nso).GetParameterDispatcherHelper();
                sf.monitoringFacade = MonitoringFacade.GetMonitoringFacade(nso);
                sf.paDSterminalIdHelper = DataAccessFactory.GetDataAccessFactory(nso).GetPaDSTerminalIDHelper();
                // Register the event handler
                sf.paramDispHelper.ParameterDispatcherJobCompleted +=
                    sf.paramDispHelper_ParameterDispatcherJobCompleted;
                // Handlers are attached only when the instance is first created, so each
                // dispatcher event reaches a facade at most once per creation.
                sf.paramDispHelper.ParameterDispatcherReady += sf.paramDispHelper_ParameterDispatcherReady;
                sf.paramDispHelper.ParameterChanged += sf.paramDispHelper_ParameterChanged;
                sf.paramDispHelper.ParameterRestoredToDefaultState += sf.paramDispHelper_ParameterRestoredToDefaultState;
                return sf;
            }
        }

        /// <summary>
        /// Both stator and rotor helpers are reinitialised, not just the active one, because a
        /// reset can affect either cached parameter set; helpers never created by BeginSession are
        /// skipped.
        /// </summary>
        private void paramDispHelper_ParameterRestoredToDefaultState(IPCMNavigatorStructureObject[] nsoList)
        {
            if (this.statorPaDSHelper != null)
            {
                this.statorPaDSHelper.InitializeParametersAfterReset();
            }
            if (this.rotorPaDSHelper != null)
            {
                this.rotorPaDSHelper.InitializeParametersAfterReset();
            }
            // Subscribers are told only after both caches have been reinitialised, so they read
            // the restored values.
            if (this.ParameterResetToDefault != null)
            {
                this.ParameterResetToDefault();
            }
        }

        /// <summary>
        /// This event handler is defined to occur when parameter changed is inturn raised by
        /// Parameter Dispatcher helper class.This event should updates the tripping window when the required function block is enabled/disabled
        /// </summary>
        /// <param name="functionBlock"></param>
        private void paramDispHelper_ParameterChanged(FunctionBlock functionBlock)
        {
            if (this.ParameterChanged != null)
            {
                this.ParameterChanged(functionBlock);
            }
        }

        /// <summary>
        /// This method removes the Parameter Facade instance according to the given nso
        /// </summary>
        /// <param name="selectedNso">NSO to identify the Parameter Facade Instance</param>
        public static void RemoveParameterFacade(IPCMNavigatorStructureObject selectedNso)
        {
            if ((selectedNso != null) && (parameterFacades.Contains(selectedNso)))
            {
                // Removing the entry does not detach the dispatcher handlers, so a removed facade
                // still receives dispatcher events while the dispatcher holds it.
                parameterFacades.Remove(selectedNso);
            }
        }

        #endregion instance creation

        #region methods
        /// <summary>
        /// Read Parameter values from IED
        /// </summary>
        /// <param name="function">Block for which the parameters values are to be refreshed</param>
        public void ReadIEDParameters(FunctionBlock function)
        {
            // Needs a prior BeginSession, since paDSHelper is only assigned there.
            IEDStatusEventArgs iedStatusEventArgs = new IEDStatusEventArgs();

            try
            {
                // Parameter descriptions are loaded once per helper; an empty cache means they
                // have not been read yet.
                if (this.paDSHelper.NoOfParameters == 0)
                {
                    this.paDSHelper.InitializeParameters();
                }

                this.paramDispHelper.ReadParameters(function);
                // Raise the event only there was no exception while trying to read parameters.
                if (this.IEDStatusChanged != null)
                {
                    this.isIEDOnLine = true;
                    iedStatusEventArgs.IEDStatus = IEDStatus.Online;
                    this.IEDStatusChanged(this, iedStatusEventArgs);
                }

            }
            catch (IEDOffLineException)
            {
                // Only IEDOffLineException is handled here; any other failure from the read
                // propagates to the caller.
                if (this.IEDStatusChanged != null)
                {
                    this.isIEDOnLine = false;
                    iedStatusEventArgs.IEDStatus = IEDStatus.Offline;
                    this.IEDStatusChanged(this, iedStatusEventArgs);
                }
            }
        }
        /// <summary>
        /// Invokes the parameter dispatcher helper to read the parameters for non IED on line condition
        /// </summary>
        public void IntializeParameters()
        {
            // Loads the parameter cache without contacting the relay; needs a prior BeginSession.
            this.paDSHelper.InitializeParameters();
        }

        /// <summary>
        /// For now only one can begin session at any time.
        /// </summary>
        public bool BeginSession(FunctionBlock function)
        {
            // Only one session at a time; a second call while one is open returns false and leaves
            // function and paDSHelper unchanged.
            if (!this.inUse)
            {
                this.function = function;
                DataAccessFactory factory = DataAccessFactory.GetDataAccessFactory(this.selectedNso);
                // Stator selects the stator helper; every other function block falls through to
                // the rotor helper.
                if (this.function == FunctionBlock.Stator)
                {
                    // Helpers are created lazily and kept, so switching function blocks reuses the
                    // same cached parameter set.
                    if (this.statorPaDSHelper == null)
                    {
                        this.statorPaDSHelper = factory.GetPaDSHelper(FunctionBlock.Stator);
                    }
                    this.paDSHelper = this.statorPaDSHelper;
                }
                else
                {
                    if (this.rotorPaDSHelper == null)
                    {
                        this.rotorPaDSHelper = factory.GetPaDSHelper(FunctionBlock.Rotor);
                    }
                    this.paDSHelper = this.rotorPaDSHelper;
                }
                this.inUse = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// This event handler is defined to occur when ParamatersSettingsChanged is inturn raised by
        /// Parameter Dispatcher helper class.
        /// </summary>
        private void paramDispHelper_ParameterDispatcherReady(object sender, PCMParameterDescriptionArgs e)
        {
            if (this.ParameterSettingsChanged != null)
            {
                this.ParameterSettingsChanged(this, e);
            }
        }

        internal void paramDispHelper_ParameterDispatcherJobCompleted(bool status)
        {
            if (this.ReadCompleted != null)
            {
                this.ReadCompleted(status);
            }
        }

        /// <summary>
        /// Ends the session for the function.
        /// </summary>
        public bool EndSession(FunctionBlock function)
        {
            // Only the function that opened the session can close it; a mismatched function
            // returns false and the session stays open.
            if (this.function == function)
            {
                this.inUse = false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns a collection of reference impedance details for the given functionBlock
        /// </summary>
        /// <param name="functionSelection">Function Selection for which the reference impedance collection</param>
        /// <returns></returns>
        public List<ReferenceImpedanceDetail> GetReferenceImpedances(FunctionSelection functionSelection)
        {
            List<ReferenceImpedanceDetail> list = new List<ReferenceImpedanceDetail>();
            //If function block is Stator then all references are valid else only two
            if (functionSelection.SelectedFunction == FunctionBlock.Stator)
            {
                list.Add(new ReferenceImpedanceDetail(ReferenceImpedance.one, Dyn_Resources.REF_IMP_TEXT_1));
                list.Add(new ReferenceImpedanceDetail(ReferenceImpedance.two, Dyn_Resources.REF_IMP_TEXT_2));
                list.Add(new ReferenceImpedanceDetail(ReferenceImpedance.three, Dyn_Resources.REF_IMP_TEXT_3));
                list.Add(new ReferenceImpedanceDetail(ReferenceImpedance.four, Dyn_Resources.REF_IMP_TEXT_4));
                list.Add(new ReferenceImpedanceDetail(ReferenceImpedance.five, Dyn_Resources.REF_IMP_TEXT_5));
                return list;
            }
            else
            {
                list.Add(new ReferenceImpedanceDetail(ReferenceImpedance.one, Dyn_Resources.REF_IMP_TEXT_1));
                list.Add(new ReferenceImpedanceDetail(ReferenceImpedance.two, Dyn_Resources.REF_IMP_TEXT_2));
                return list;
            }
        }

        /// <summary>
        /// Returns a collection of view mode details for the commissioning mode
        /// </summary>
        /// <returns></returns>
        public List<ViewModeDetail> GetViewModesCommissioning()
        {
            return new List<ViewModeDetail>()
            {
                new ViewModeDetail(ViewMode.AbsoluteImpedance,Dyn_Resources.VIEW_MODES_TEXT_1),
                new ViewModeDetail(ViewMode.RealImpedance,Dyn_Resources.VIEW_MODES_TEXT_2),
                new ViewModeDetail(ViewMode.ImaginaryImpedance,Dyn_Resources.VIEW_MODES_TEXT_3),
                new ViewModeDetail(ViewMode.Resistance,Dyn_Resources.VIEW_MODES_TEXT_4),
                new ViewModeDetail(ViewMode.Capacitance,Dyn_Resources.VIEW_MODES_TEXT_5)
            };
        }

        /// <summary>
        /// Returns a collection of view mode details for the monitoring mode
        /// </summary>
        /// <returns></returns>
        public List<ViewModeDetail> GetViewModesMonitoring()
        {
            List<ViewModeDetail> list = new List<ViewModeDetail>();
            list.Add(new ViewModeDetail(ViewMode.AbsoluteImpedance, Dyn_Resources.VIEW_MODES_TEXT_1));
            list.Add(new ViewModeDetail(ViewMode.RealImpedance, Dyn_Resources.VIEW_MODES_TEXT_2));
            // The three reference-impedance views are offered only when a reference impedance has
            // been selected; with Undefined the list has five entries, otherwise eight.
            ReferenceImpedance selectedRefImpValue = monitoringFacade.ReferenceImpedanceSelection;
            if (selectedRefImpValue != ReferenceImpedance.Undefined)
            {
                list.Add(new ViewModeDetail(ViewMode.AbsoluteZZref, Dyn_Resources.VIEW_MODES_TEXT_8));
            }
            list.Add(new ViewModeDetail(ViewMode.ImaginaryImpedance, Dyn_Resources.VIEW_MODES_TEXT_3));
            list.Add(new ViewModeDetail(ViewMode.Resistance, Dyn_Resources.VIEW_MODES_TEXT_4));
            list.Add(new ViewModeDetail(ViewMode.Capacitance, Dyn_Resources.VIEW_MODES_TEXT_5));
            if (selectedRefImpValue != ReferenceImpedance.Undefined)
            {
                list.Add(new ViewModeDetail(ViewMode.FaultResistance, Dyn_Resources.VIEW_MODES_TEXT_6));
                list.Add(new ViewModeDetail(ViewMode.FaultConductance, Dyn_Resources.VIEW_MODES_TEXT_7));
            }
            return list;
        }

        /// <summary>
        /// Returns whether the present values in the paramater collection cache 
        /// for the givent function block is consistent with the database
        /// </summary>
        /// <param name="e">Parameter description arguments holding the function block to check for consistency</param>
        /// <returns>true if they are consistent</returns>
        public bool AreParametersConsistent(EventArgs e)
        {
            // The direct cast throws InvalidCastException for any other EventArgs type; the null
            // check below only catches a null argument.
            PCMParameterDescriptionArgs args = (PCMParameterDescriptionArgs)e;
            bool status = false;
            if (args != null)
            {
                // Switches paDSHelper to the helper of the given function as a side effect, which
                // outlasts this call and changes what later limit and property reads return,
                // without touching the session.
                if (args.Function == FunctionBlock.Stator)
                {
                    this.paDSHelper = this.statorPaDSHelper;
                }
                else
                {
                    this.paDSHelper = this.rotorPaDSHelper;
                }
                // With no args the result is false, i.e. treated as inconsistent.
                status = this.paramDispHelper.AreParametersConsistent(args);
            }
            return status;
        }

        /// <summary>
        /// Real and imaginary parts are checked separately as a box, limits inclusive; for example
        /// with limits 0.5 to 1.5 on both parts, 1.2+0.3j fails because 0.3 is below 0.5.
        /// </summary>
        public bool IsValidMultiplier(ComplexNumber multiplierK1)
        {
            return (multiplierK1.Real <= this.paDSHelper.MaxLimitMultiplicationFactor.Real)
                     && (multiplierK1.Imaginary <= this.paDSHelper.MaxLimitMultiplicationFactor.Imaginary)
                     && (multiplierK1.Real >= this.paDSHelper.MinLimitMultiplicationFactor.Real)
                     && (multiplierK1.Imaginary >= this.paDSHelper.MinLimitMultiplicationFactor.Imaginary);
        }

        /// <summary>
        /// Same inclusive, per-component box check as IsValidMultiplier, against the
        /// addition-factor limits.
        /// </summary>
        public bool IsValidAddition(ComplexNumber additionK2)
        {
            return (additionK2.Real <= this.paDSHelper.MaxLimitAdditionFactor.Real)
                    && (additionK2.Imaginary <= this.paDSHelper.MaxLimitAdditionFactor.Imaginary)
                    && (additionK2.Real >= this.paDSHelper.MinLimitAdditionFactor.Real)
                    && (additionK2.Imaginary >= this.paDSHelper.MinLimitAdditionFactor.Imaginary);
        }

        /// <summary>
        /// The complex impedance is first converted to a resistance in ohm, then checked
        /// inclusively against the limits for the named reference impedance.
        /// </summary>
        public bool IsValidReferenceResistance(ReferenceImpedance refImpedanceName, ComplexNumber referenceImpedanceValue)
        {
            double actualRefR = PSTManager.GetPSTManager(selectedNso).GetReferenceResistanceInOhm(referenceImpedanceValue);

            double maxLimit = this.paDSHelper.GetRefRMaxLimit(refImpedanceName);
            double minLimit = this.paDSHelper.GetRefRMinLimit(refImpedanceName);

            return (actualRefR >= minLimit && actualRefR <= maxLimit);
        }

        /// <summary>
        /// The limits are returned through the out parameters even when the frequency is rejected,
        /// so callers can show the allowed range.
        /// </summary>
        public bool IsValidFrequency(double frequency, out double minFrequency, out double maxFrequency)
        {
            minFrequency = this.paDSHelper.GetFrequencyMinLimit();
            maxFrequency = this.paDSHelper.GetFrequencyMaxLimit();

            return (frequency >= minFrequency && frequency <= maxFrequency);
        }

        /// <summary>
        /// Same inclusive check as IsValidReferenceResistance, on the reactance in ohm.
        /// </summary>
        public bool IsValidReferenceReactance(ReferenceImpedance refImpedanceName, ComplexNumber referenceImpedanceValue)
        {
            double actualRefX = PSTManager.GetPSTManager(selectedNso).GetReferenceReactanceInOhm(referenceImpedanceValue);

            double maxLimit = this.paDSHelper.GetRefXMaxLimit(refImpedanceName);
            double minLimit = this.paDSHelper.GetRefXMinLimit(refImpedanceName);

            return (actualRefX >= minLimit && actualRefX <= maxLimit);
        }

        public int ActiveSettingGroupNumber()
        {
            // Asks the factory for the dispatcher helper again instead of using the cached
            // paramDispHelper.
            return DataAccessFactory.GetDataAccessFactory(this.selectedNso).GetParameterDispatcherHelper().GetActiveSettingGroupNumber();
        }

        /// <summary>
        /// This method returns the setting parameters
        /// </summary>
        /// <returns></returns>
        public IParameter[] GetSettingParameters()
        {
            return this.paDSHelper.GetSettingParameters();
        }
        public IParameter[] GetActiveSettingParameters()
        {
            return this.paDSHelper.GetActiveSettingParameters();
        }

        public IParameter[] GetSettingParametersTerminalId()
        {
            return this.paDSterminalIdHelper.GetSettingParameters();
        }

        public IParameter[] GetActiveSettingParametersTerminalId()
        {
            return this.paDSterminalIdHelper.GetActiveSettingParameters();
        }
        #endregion methods

        #region properties
        public DateTime ValuesTimeStamp
        {
            get { return this.paramDispHelper.TimeStamp; }
        }

        public TripLogicStatus TripLogicBlockStatus
        {
            get
            {
                // The mapping is inverted: a set TripBlock flag means trip logic OFF.
                if (this.paDSHelper.TripBlock)
                {
                    return TripLogicStatus.Disabled;
                }
                else
                {
                    return TripLogicStatus.Enabled;
                }
            }
            set
            {
                this.paDSHelper.TripBlock = value == TripLogicStatus.Disabled ? true : false;
            }
        }
        public bool IsIEDOnLine
        {
            get { return this.isIEDOnLine; }
        }

        /// <summary>
        /// The voltage and current bounds below are fixed in code and do not come from relay
        /// parameters.
        /// </summary>
        public double VoltMax
        {
            get { return 15; }
        }

        public double VoltMin
        {
            get { return 5; }
        }

        public double CurrMax
        {
            get { return 15; }
        }

        public double CurrMin
        {
            get { return 5; }
        }

        public double CurrMaxTotal
        {
            get { return 50; }
        }

        public double CurrMinTotal
        {
            get { return 5; }
        }

        public double VoltMaxTotal
        {
            get { return 50; }
        }

        public double VoltMinTotal
        {
            get { return 5; }
        }

        public ComplexNumber PresentMultiplierK1
        {
            get { return this.paDSHelper.MultiplicationCoefficient; }
        }

        public ComplexNumber PresentAdditionK2
        {
            get { return this.paDSHelper.AdditiveCoefficient; }
        }

        public ComplexNumber DefaultAddition
        {
            get { return this.paDSHelper.DefaultAdditiveCoefficient; }
        }

        public ComplexNumber DefaultMultiplier
        {
            get { return this.paDSHelper.DefaultMultificationCoefficient; }
        }

        public Dictionary<ReferenceImpedance, ComplexNumber> RefImpedances
        {
            get
            {
                // Returns the helper's dictionary itself, so the keys present depend on the active
                // helper.
                return this.paDSHelper.ReferenceImpedances;
            }
        }

        /// <summary>
        /// This property is used to decide whether to display the error or warning signal icon when
        /// left click event gets occurs on mini digital IED Image
        /// </summary>
        public bool IsParameterReadSuccessful
        {
            get { return this.paramDispHelper.IsParameterReadSuccessful; }
        }

        public bool AreParameterConsistent
        {
            get { return this.paramDispHelper.AreParameterConsistent; }
        }

        public double MinLimitRMSVoltage
        {
            get
            {
                return paDSHelper.MinLimitRMSVoltage;
            }
        }

        public double MinLimitRMSCurrent
        {
            get
            {
                return paDSHelper.MinLimitRMSCurrent;
            }
        }

        public double RTrip
        {
            get
            {
                return paDSHelper.RTrip;
            }
        }

        public double RAlarm
        {
            get
            {
                return paDSHelper.RAlarm;
            }
        }

        #endregion properties
    }
}
