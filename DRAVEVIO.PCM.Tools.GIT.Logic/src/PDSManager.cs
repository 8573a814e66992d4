/*
 * PDSManager keeps one instance per navigator structure object in a static table. Each instance is
 * built on first request and bound to that object's PDS helper, function selection and parameter
 * facade. GetRecordCollection loads the report records for a function from the PDS, creating the
 * GIT property table first if it is missing, and keeps the result as shared state. The three
 * public SaveToPDS overloads build a calibration, commissioning or installation record, append it
 * to that collection and call the private SaveToPDS. That method writes the whole collection back
 * for the currently selected function and raises ReportDataChanged; UpdateRecordCollection swaps
 * the collection and writes it the same way.
 */
#region

using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using DRAVEVIO.PCM.DataTypes;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.Data.ParameterDataServer;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using DRAVEVIO.PCM.Tools.GIT.IDataAccess;

#endregion

namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    /// <summary>
    /// Holds the report records of one navigator structure object and writes them to the PDS;
    /// instances are obtained only through GetPDSManager, so each object shares a single manager.
    /// </summary>
    public class PDSManager
    {
        #region attributes

        /// <summary>
        /// Maps each navigator structure object to its PDSManager; lookups use the key's Equals and
        /// GetHashCode.
        /// </summary>
        private static Hashtable pdsManagers = new Hashtable();

        private IPDSHelper pDSHelper;
        /// <summary>
        /// Stays null until GetRecordCollection runs or a save creates it; every save appends to
        /// this one collection and writes all of it back.
        /// </summary>
        private SortableBindingCollection<ReportRecord> reportRecordCollection;
        private IPCMNavigatorStructureObject selectedNso;
        private FunctionSelection functionSelection;
        private ParameterFacade parameterFacade;

        #endregion attributes
        #region events

        /// <summary>
        /// This event occurs when we have wrote to the PDS
        /// </summary>
        public event System.EventHandler ReportDataChanged;

        #endregion events
        #region constructor

        /// <summary>
        /// Private so that callers must go through GetPDSManager and get the cached instance for
        /// their object.
        /// </summary>
        private PDSManager()
        {

        }

        #endregion constructor

        #region instance creation

        /// <summary>
        /// This method returns the the PDSManager object associated with the given nso
        /// </summary>
        /// <param name="nso">NSO to identify the PDSManager Instance</param>
        /// <returns>PDS Manager object corresponding to the given nso</returns>
        public static PDSManager GetPDSManager(IPCMNavigatorStructureObject nso)
        {
            // A second request for the same object returns the existing instance, together with
            // its record collection and event subscribers.
            if (pdsManagers.Contains(nso))
            {
                return (PDSManager)pdsManagers[nso];
            }
            else
            {
                PDSManager pm = new PDSManager();
                // The instance is stored in the table before its helpers are assigned.
                pdsManagers.Add(nso, pm);
                // The parameter facade assigned below is the same cached instance that
                // ParameterFacade.GetParameterFacade hands to every other caller for this object,
                // so sessions opened here compete with theirs.
                pm.pDSHelper = DataAccessFactory.GetDataAccessFactory(nso).GetPDSHelper();
                pm.selectedNso = nso;
                pm.functionSelection = FunctionSelection.GetFunctionSelection(nso);
                pm.parameterFacade = ParameterFacade.GetParameterFacade(nso);
                return pm;
            }
        }

        /// <summary>
        /// When the user switches between the trees, one has to flash the PDSManage on the dock panel.
        /// This method facilitates this.
        /// </summary>
        /// <param name="selectedNso"></param>
        public static void RemovePDSManager(IPCMNavigatorStructureObject selectedNso)
        {
            // The null check is needed because Hashtable.Contains throws ArgumentNullException for
            // a null key.
            if ((selectedNso != null) && (pdsManagers.Contains(selectedNso)))
            {
                // Only the cache entry is dropped; the next GetPDSManager call builds a new
                // instance with a null collection and no ReportDataChanged subscribers.
                pdsManagers.Remove(selectedNso);
            }
        }
        
        #endregion instance creation
        #region methods

        /// <summary>
        /// If there is no Data for the report, this method creates the necessary PDS entry automatically.
        /// </summary>
        /// <param name="function">Function for which the PDS entry is needed.</param>
        /// <returns>Reference of the reportrecordcollection</returns>
        public SortableBindingCollection<ReportRecord> GetRecordCollection(FunctionBlock function)
        {
            // On first use for an object the GIT property table does not exist yet, so it is
            // created before any record is read.
            if (!this.pDSHelper.HasGITPropertyTable(this.selectedNso))
            {
                this.pDSHelper.CreateGITPropertyTable(this.selectedNso);
            }

            // The "as" cast yields null if the helper returns a different collection type; the
            // save methods then start a fresh collection that holds only the new record.
            this.reportRecordCollection =
               this.pDSHelper.GetReportRecords(this.selectedNso, function) as SortableBindingCollection<ReportRecord>;
            return this.reportRecordCollection;
        }

        /// <summary>
        /// Save the calibration to PDS.
        /// </summary>
        /// <param name="firstCollection">First measurement collection.</param>
        /// <param name="secondCollection">Second measurement collection.</param>
        /// <param name="connectedImpedanceRk">Connected impedance collection.</param>
        /// <param name="thirdCollection">Third measurement collection.</param>
        /// <param name="multiplier">Multiplier.</param>
        /// <param name="addition">Addition.</param>
        public void SaveToPDS(ReadingCollection firstCollection,
                              ReadingCollection secondCollection,
                              ComplexNumber connectedImpedanceRk,
                              ReadingCollection thirdCollection,
                              ComplexNumber multiplier,
                              ComplexNumber addition,
                              ComplexNumber suggestedZref1,
                              double frequency,
                              string calibrationResultMsg,
                              bool calibrationStepOneForcedValues,
                              bool calibrationStepTwoForcedValues,
                              bool calibrationStepThreeForcedValues,
                              IParameter[] settingParametersTerminalId,
                              IParameter[] activeSettingParameterstermilaId
                              )
        {
            // The localized calibration report name is used as the record's comment.
            string comment = Dyn_Resources.CAL_REPORT_NAME;
            CalibrationReportRecord record =
                new CalibrationReportRecord(GITReportType.Calibration,
                                          UserManager.GetUserName(this.selectedNso),
                                          System.DateTime.Now,
                                          comment);
            record.FirstMeasurementCollection = firstCollection;
            record.SecondMeasurementCollection = secondCollection;
            record.ThirdMeasurementCollection = thirdCollection;
            record.ConnectedImpedanceRk = connectedImpedanceRk;
            record.SuggestedMultiplierK1 = multiplier;
            record.SuggestedAdditionK2 = addition;
            record.SuggestedRefImpZref1 = suggestedZref1;
            record.Frequency = frequency;
            record.CalibrationResult = calibrationResultMsg;
            record.HasCalibrationStepOneForcedValues = calibrationStepOneForcedValues;
            record.HasCalibrationStepTwoForcedValues = calibrationStepTwoForcedValues;
            record.HasCalibrationStepThreeForcedValues = calibrationStepThreeForcedValues;
            // BeginSession points the facade at the stator helper for Stator and at the rotor
            // helper for any other function. The present K1, K2 and Zref1 below must be read while
            // this session is open. The return value is not checked, so if a session is already
            // open the reads go through the helper that session selected.
            this.parameterFacade.BeginSession(this.functionSelection.SelectedFunction);
            record.PresentMultiplierK1 = this.parameterFacade.PresentMultiplierK1;
            record.PresentAdditionK2 = this.parameterFacade.PresentAdditionK2;
            // The dictionary indexer throws KeyNotFoundException if the helper has no entry for
            // reference impedance one.
            record.PresentRefImpZref1 = this.parameterFacade.RefImpedances[ReferenceImpedance.one];
            record.FunctionBlockNameWithInstanceNumber =
                ConfigurationFacade.GetConfigurationFacade(this.selectedNso).
                GetFunctionBlockNameWithInstanceNumber(
                    this.functionSelection.SelectedFunction);
            List<ParameterInfo> terminalIdparams = new List<ParameterInfo>();
            StringBuilder settingParameterNameTerminalId;
            // Each terminal-ID parameter becomes a ParameterInfo with its value, unit and limits.
            // StringBuilder.Replace removes every occurrence of "61850Signal1" from the IEC 61850
            // name, so "Ab61850Signal1" becomes "Ab".
            foreach (IParameter param in settingParametersTerminalId)
            {
                // A new builder is made for each parameter so that names from earlier iterations
                // do not carry over.
                settingParameterNameTerminalId = new StringBuilder();
                settingParameterNameTerminalId.Append(param.TypeData.IEC61850Name);
                settingParameterNameTerminalId.Replace("61850Signal1", "");
                terminalIdparams.Add(new ParameterInfo(settingParameterNameTerminalId.ToString(), param.GetValue(),
                                param.TypeData.Unit, param.TypeData.MinimumValue, param.TypeData.MaximumValue));
            }
            record.SettingParametersTerminalId = terminalIdparams;
            record.FunctionBlockNameWithInstanceNumberTerminalId =
                ConfigurationFacade.GetConfigurationFacade(this.selectedNso).GetFunctionBlockNameWithInstanceNumberTerminalId(this.selectedNso);
            // EndSession releases the facade only if the function passed equals the one recorded
            // by BeginSession; it reads SelectedFunction again for that comparison.
            this.parameterFacade.EndSession(this.functionSelection.SelectedFunction);
            // The collection is null when no collection has been loaded yet; creating one here
            // lets the record be saved anyway.
            if (reportRecordCollection == null)
            {
                this.reportRecordCollection = new SortableBindingCollection<ReportRecord>();
            }
            this.reportRecordCollection.Add(record);
            // Hands the enlarged collection to the private SaveToPDS, which writes it out and
            // notifies subscribers.
            this.SaveToPDS();
        }

        /// <summary>
        /// Save the commissioning tests to PDS.
        /// </summary>
        /// <param name="impCollectionCommissioing">Impedance collectin on the commissioning.</param>
        /// <param name="selectedRefImpValue">Selected reference impedance.</param>
        /// <param name="selectedRefImpName">Selected reference impedance name.</param>
        /// <param name="multiplier">Multiplier.</param>
        /// <param name="addition">Addition.</param>
        public void SaveToPDS(ReadingCollection impCollectionCommissioing,
                              ComplexNumber selectedRefImpValue,
                              ReferenceImpedance selectedRefImpName,
                              ComplexNumber multiplier,
                              ComplexNumber addition,
                              IParameter[] settingParameters,
                              int activeSettingGroupNumber,
                              IParameter[] activeSettingGroupParameters,
                              double frequency,
                              IParameter[] settingParametersTerminalId,
                              IParameter[] activeSettingParameterstermilaId,
                              List<CommissioningFaultResistance> CommFaultResistanceList,
                              string commissioningComment)
        {
            // The localized commissioning report name becomes the record's default comment; the
            // user's commissioningComment is passed separately to the constructor.
            string comment = Dyn_Resources.COMM_REPORT_NAME;
            // The variable has the base record type, but the object is the _v2 subclass, which is
            // the one that takes the extra commissioning comment.
            CommissioningReportRecord record =
               new CommissioningReportRecord_v2(GITReportType.Commissioning,
                                             UserManager.GetUserName(this.selectedNso),
                                             System.DateTime.Now,
                                             comment,commissioningComment);
            record.CommissioningCollection = impCollectionCommissioing;
            record.SelectedReferenceImpedanceName = selectedRefImpName;
            record.SelectedReferenceImpedanceValue = selectedRefImpValue;
            record.Multiplier = multiplier;
            record.Addition = addition;
            record.Frequency = frequency;
            // A single builder variable is reused across all three loops; each iteration assigns
            // it a new instance.
            StringBuilder settingParameterName;
            List<ParameterInfo> settingParams = new List<ParameterInfo>();
            List<ParameterInfo> activeSettingGroupParams = new List<ParameterInfo>();
            List<ParameterInfo> terminalIdparams = new List<ParameterInfo>();
            // The three loops apply the same name conversion, removing "61850Signal1" and keeping
            // value, unit and limits, to the setting, active-group and terminal-ID parameters.
            foreach (IParameter param in settingParameters)
            {
                settingParameterName = new StringBuilder();
                settingParameterName.Append(param.TypeData.IEC61850Name);
                settingParameterName.Replace("61850Signal1", "");
                settingParams.Add(new ParameterInfo(settingParameterName.ToString(), param.GetValue(),
                                param.TypeData.Unit, param.TypeData.MinimumValue, param.TypeData.MaximumValue));
            }
            foreach (IParameter param in activeSettingGroupParameters)
            {
                settingParameterName = new StringBuilder();
                settingParameterName.Append(param.TypeData.IEC61850Name);
                settingParameterName.Replace("61850Signal1", "");
                activeSettingGroupParams.Add(new ParameterInfo(settingParameterName.ToString(), param.GetValue(),
                                param.TypeData.Unit, param.TypeData.MinimumValue, param.TypeData.MaximumValue));
            }

            foreach (IParameter param in settingParametersTerminalId)
            {
                settingParameterName = new StringBuilder();
                settingParameterName.Append(param.TypeData.IEC61850Name);
                settingParameterName.Replace("61850Signal1", "");
                terminalIdparams.Add(new ParameterInfo(settingParameterName.ToString(), param.GetValue(),
                                param.TypeData.Unit, param.TypeData.MinimumValue, param.TypeData.MaximumValue));
            }
            record.SettingParameters = settingParams;
            // The group number is stored as given; it is not checked against the active-group
            // parameters collected above.
            record.ActiveSettingGroupNumber = activeSettingGroupNumber;
            record.ActiveSettingParameters = activeSettingGroupParams;
            record.SettingParametersTerminalId = terminalIdparams;
            record.FunctionBlockNameWithInstanceNumber =
                ConfigurationFacade.GetConfigurationFacade(this.selectedNso).
                GetFunctionBlockNameWithInstanceNumber(
                    this.functionSelection.SelectedFunction);
            record.FunctionBlockNameWithInstanceNumberTerminalId =
                ConfigurationFacade.GetConfigurationFacade(this.selectedNso).GetFunctionBlockNameWithInstanceNumberTerminalId(this.selectedNso);
            record.CommissioningFaultResistance = CommFaultResistanceList;
            // The collection is created here as in the calibration save, so a commissioning record
            // can be saved before any records have been loaded.
            if (reportRecordCollection == null)
            {
                this.reportRecordCollection = new SortableBindingCollection<ReportRecord>();
            }
            this.reportRecordCollection.Add(record);
            this.SaveToPDS();
        }

        /// <summary>
        /// Save the Installation test information.
        /// </summary>
        /// <param name="peakVoltage">Peak voltage.</param>
        /// <param name="peakCurrent">Peak current.</param>
        /// <param name="rmsVolatege">RMS voltage.</param>
        /// <param name="rmsCurrnet">RMS current.</param>
        /// <param name="frequency">Frequency of the waveform.</param>
        public void SaveToPDS(double peakVoltage,
                              double peakCurrent,
                              double rmsVolatege,
                              double rmsCurrnet,
                              double frequency,
                              string statorGainOrRotorUmax,
                              string comment,
                              Image installationReportImage,
                              string voltageSignalStatus,
                              string currentSignalStatus,
                              string[] commentLines)                              
        {
            // The localized installation report name serves as the default comment when the user
            // gives none.
            string defaultComment = Dyn_Resources.REPORT_INSTALL;
            InstallationReportRecord record =
                new InstallationReportRecord(GITReportType.Installation,
                                          UserManager.GetUserName(this.selectedNso),
                                          System.DateTime.Now,
                                          defaultComment);
            record.PeakVoltage = peakVoltage;
            record.PeakCurrent = peakCurrent;
            record.RmsVolatege = rmsVolatege;
            record.RmsCurrnet = rmsCurrnet;
            record.StatorGainOrRotorUmax = statorGainOrRotorUmax;
            record.Frequency = frequency;
            // An empty comment stores the default text and leaves InstallationComment unset, so
            // commentLines is ignored. For example, comment "" with lines {"a"} keeps only the
            // default text, while comment "x" stores both "x" and {"a"}. A null comment throws
            // NullReferenceException here.
            if (comment.Length == 0)
            {
                record.Comment = defaultComment;
            }
            else
            {
                record.Comment = comment;
                record.InstallationComment = commentLines;
            }
            record.VoltageSignalStatus = voltageSignalStatus;
            record.CurrentSignalStatus = currentSignalStatus;
            // The image is stored on the record together with the measured values.
            record.InstallationImage = installationReportImage;
            record.FunctionBlockNameWithInstanceNumber =
                   ConfigurationFacade.GetConfigurationFacade(this.selectedNso)
                   .GetFunctionBlockNameWithInstanceNumber(this.functionSelection.SelectedFunction);
            // Like the other overloads, this creates the collection if none has been loaded yet.
            if (reportRecordCollection == null)
            {
                this.reportRecordCollection = new SortableBindingCollection<ReportRecord>();
            }
            this.reportRecordCollection.Add(record);
            this.SaveToPDS();
        }

        /// <summary>
        /// Saves the changed record into the database and raises the event when data is changed
        /// </summary>
        private void SaveToPDS()
        {
            // The table is checked again because UpdateRecordCollection or a save can run without
            // GetRecordCollection having been called first.
            if (!this.pDSHelper.HasGITPropertyTable(this.selectedNso))
            {
                this.pDSHelper.CreateGITPropertyTable(this.selectedNso);
            }
            // The whole collection is written under the function that is selected now, which may
            // differ from the function it was loaded for.
            this.pDSHelper.SetReportRecords(this.selectedNso,
                                            this.reportRecordCollection,
                                             this.functionSelection.SelectedFunction);
            // The null check skips raising the event when nothing has subscribed.
            if (this.ReportDataChanged != null)
            {
                this.ReportDataChanged(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Replaces the shared collection with the caller's collection. Later saves append to and
        /// write back that same object, so the caller sees the records added afterwards.
        /// </summary>
        public void UpdateRecordCollection(SortableBindingCollection<ReportRecord> changedRecordCollection)
        {
            this.reportRecordCollection = changedRecordCollection;
            this.SaveToPDS();
        }
        #endregion methods
    }
}
