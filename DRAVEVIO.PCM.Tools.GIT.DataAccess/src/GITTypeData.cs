/*
 * Looks up and caches the Guid identifiers of the stator and rotor function blocks, their signals
 * and their parameters for one object selected in the PCM Navigator view. Initialize casts the
 * selected object's PCMObjectType to a broker, gets an IGITTypeDataProvider from it and
 * initializes that provider with the same object. It then runs SetFunctions, SetSignals and
 * SetParameters, which ask the provider for one Guid per field, keyed by a FunctionBlock value
 * and, for signals and parameters, a Signal or Parameter member. The read-only properties only
 * return those cached fields, so they show what the last Initialize call stored and hold default
 * Guid values before the first call.
 */
using System;
using DRAVEVIO.PCM.Tools.GIT.IDataAccess;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.Tools.GIT.GITInterfaces;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;

namespace DRAVEVIO.PCM.Tools.GIT.DataAccess
{
    /// <summary>
    /// Holds one Guid per stator or rotor signal, parameter and function block type, plus the
    /// provider that supplied them. Only the three Set* methods called from Initialize write these
    /// private fields, so the object is a snapshot taken when Initialize ran. No getter calls the
    /// provider again, so a later change on the provider side is not seen until Initialize runs
    /// once more.
    /// </summary>
    public class GITTypeData : IGITTypeData, IDisposable
    {
        #region private members

        /// <summary>
        /// The stator signal identifiers start here and run through rmsCurrentStator. SetSignals
        /// fills each one with a GetISignalTypeGuid call keyed by FunctionBlock.Stator and the
        /// Stator-suffixed Signal member of matching meaning.
        /// </summary>
        private Guid refImpedanceSelectionOutputStator;

        private Guid refImpedanceRealPartStator;

        private Guid refImpedanceImaginaryPartStator;

        private Guid tripStator;

        /// <summary>
        /// Filled from Signal.AlarmStator and returned by the AlarmStator property, so the field,
        /// enum member and property are spelled differently.
        /// </summary>
        private Guid alaramStator;

        private Guid errorStator;

        /// <summary>
        /// Filled from Signal.ErrorStatusStator but returned by the property ErrorStausStator,
        /// which keeps the field's spelling rather than the enum's.
        /// </summary>
        private Guid errorStausStator;

        private Guid impedanceRealStator;

        /// <summary>
        /// Filled from Signal.ImpedaceImaginaryStator and returned by the property
        /// ImpedaceImaginaryStator. A text search for one spelling will not find the other.
        /// </summary>
        private Guid impedanceImaginaryStator;

        private Guid averageImpedanceRealStator;

        /// <summary>
        /// Filled from Signal.AverageImpedaceImaginaryStator and returned by
        /// AverageImpedaceImaginaryStator. The field alone uses the "Impedance" spelling.
        /// </summary>
        private Guid averageImpedanceImaginaryStator;

        private Guid stdDeviationImpedanceStator;

        private Guid calcVoltageAmplitudeStator;

        private Guid calcVoltageAngleStator;

        private Guid calcVoltageFreqStator;

        private Guid calcCurrentAmplitudeStator;

        private Guid calcCurrentAngleStator;

        private Guid calcCurrentFreqStator;

        private Guid peakToPeakVoltageAmplitudeStator;

        private Guid rmsVoltageStator;

        private Guid peakToPeakCurrentAmplitudeStator;

        private Guid rmsCurrentStator;

        /// <summary>
        /// The rotor signal identifiers mirror the stator set above one for one, but SetSignals
        /// keys them by FunctionBlock.Rotor and the Rotor-suffixed Signal members.
        /// </summary>
        private Guid refImpedanceSelectionOutputRotor;

        private Guid refImpedanceRealPartRotor;

        private Guid refImpedanceImaginaryPartRotor;

        private Guid tripRotor;

        private Guid alaramRotor;

        private Guid errorRotor;

        private Guid errorStausRotor;

        private Guid impedanceRealRotor;

        /// <summary>
        /// Unlike its stator counterpart impedanceImaginaryStator, this rotor field keeps the
        /// "Impedace" spelling of its Signal member and property.
        /// </summary>
        private Guid impedaceImaginaryRotor;

        private Guid averageImpedanceRealRotor;

        private Guid averageImpedaceImaginaryRotor;

        private Guid stdDeviationImpedanceRotor;

        private Guid calcVoltageAmplitudeRotor;

        private Guid calcVoltageAngleRotor;

        private Guid calcVoltageFreqRotor;

        private Guid calcCurrentAmplitudeRotor;

        private Guid calcCurrentAngleRotor;

        private Guid calcCurrentFreqRotor;

        private Guid peakToPeakVoltageAmplitudeRotor;

        private Guid rmsVoltageRotor;

        private Guid peakToPeakCurrentAmplitudeRotor;

        private Guid rmsCurrentRotor;
        
        /// <summary>
        /// The tool-block trip and RMS minimum and maximum limit identifiers come from
        /// GetParameterGuid in SetParameters, not from the signal lookups. The rotor fields below
        /// mirror this stator group.
        /// </summary>
        private Guid toolBlockTripStator;

        private Guid maxLimitRMSVoltageStator;

        private Guid maxLimitRMSCurrentStator;

        private Guid minLimitRMSVoltageStator;

        private Guid minLimitRMSCurrentStator;

        private Guid toolBlockTripRotor;

        private Guid maxLimitRMSVoltageRotor;

        private Guid maxLimitRMSCurrentRotor;

        private Guid minLimitRMSVoltageRotor;

        private Guid minLimitRMSCurrentRotor;

        /// <summary>
        /// The stator parameter identifiers, all filled in SetParameters with FunctionBlock.Stator.
        /// Each field name matches its Parameter member apart from case.
        /// </summary>
        private Guid multConstRealStator;

        private Guid multConstImaginaryStator;

        private Guid addConstRealStator;

        private Guid addConstImaginaryStator;

        /// <summary>
        /// The stator side has five numbered reference-impedance pairs, each a resistance Guid and
        /// a reactance Guid. The rotor side has only a first and a second pair, so code that walks
        /// the pairs must not assume the same count on both blocks.
        /// </summary>
        private Guid firstRefImpedanceResistanceStator;

        private Guid firstRefImpedanceReactanceStator;

        private Guid secondRefImpedanceResistanceStator;

        private Guid secondRefImpedanceReactanceStator;
                
        private Guid thirdRefImpedanceResistanceStator;
        
        private Guid thirdRefImpedanceReactanceStator;
        
        private Guid fourthRefImpedanceResistanceStator;
        
        private Guid fourthRefImpedanceReactanceStator;
        
        private Guid fifthRefImpedanceResistanceStator;

        private Guid fifthRefImpedanceReactanceStator;
        
        private Guid injectedFrequencyStator;

        private Guid rTripStator;

        private Guid rAlarmStator;

        /// <summary>
        /// Declared among the parameter fields, but SetSignals fills it through GetISignalTypeGuid
        /// with Signal.BehaviourParameterStator, not through GetParameterGuid.
        /// </summary>
        private Guid behaviourParameterStator;

        /// <summary>
        /// The rotor parameter identifiers, filled in SetParameters with FunctionBlock.Rotor. This
        /// set has the same kinds as the stator's, except that it stops at the second
        /// reference-impedance pair.
        /// </summary>
        private Guid multConstRealRotor;

        private Guid multConstImaginaryRotor;

        private Guid addConstRealRotor;

        private Guid addConstImaginaryRotor;

        private Guid firstRefImpedanceResistanceRotor;

        private Guid firstRefImpedanceReactanceRotor;

        private Guid secondRefImpedanceResistanceRotor;

        private Guid secondRefImpedanceReactanceRotor;

        private Guid injectedFrequencyRotor;

        private Guid rTripRotor;

        private Guid rAlarmRotor;

        /// <summary>
        /// These two come from GetIFunctionBlockTypeGuid in SetFunctions. They are the only lookups
        /// keyed by FunctionBlock alone, without a Signal or Parameter member.
        /// </summary>
        private Guid statorProtectionFunctionTypeId;

        private Guid rotorProtectionFunctionTypeId;

        /// <summary>
        /// Like behaviourParameterStator, this is filled by the signal lookup in SetSignals, not by
        /// SetParameters.
        /// </summary>
        private Guid behaviourParameterRotor;

        /// <summary>
        /// Every lookup goes through this provider. It is null until Initialize runs, and each
        /// further Initialize call replaces it with whatever the broker returns.
        /// </summary>
        private IGITTypeDataProvider gITTypeDataProvider;

        #endregion

        #region public members

        /// <summary>
        /// Returns the stored provider as is, so it is null before Initialize. Afterwards it is the
        /// same instance the cached Guids came from, already initialized with the selected object.
        /// </summary>
        public IGITTypeDataProvider GitTypeDataProvider
        {
            get { return gITTypeDataProvider; }
        }

        /// <summary>
        /// Sets up the IPCMOBject this object works on.
        /// </summary>
        /// <param name="selectedNSO">Selected object in PCM Navigator view.</param>
        public void Initialize(IPCMNavigatorStructureObject selectedNSO)
        {
            // The explicit cast throws InvalidCastException when PCMObjectType does not implement
            // IGITTypeDataProviderBroker. A null selectedNSO throws NullReferenceException here. A
            // null PCMObjectType casts to null and throws only on the next line.
            IGITTypeDataProviderBroker provBroker = (IGITTypeDataProviderBroker)selectedNSO.PCMObjectType;
            // The result is used without a null check, so a null provider throws
            // NullReferenceException on the next line. In that case the previous provider has
            // already been overwritten and the old Guids are left in the fields.
            gITTypeDataProvider = provBroker.GetGITTypeDataProvider(selectedNSO);
            // The provider gets the same selected object before any Guid lookup, so the three Set*
            // calls below query a provider that has already been set up for this object.
            gITTypeDataProvider.Initialize(selectedNSO);
            // These three steps write disjoint groups of fields. If one of them throws partway,
            // the fields written so far hold new values and the rest keep those from the previous
            // Initialize or their defaults, which leaves a mixed state.
            SetFunctions(gITTypeDataProvider);
            SetSignals(gITTypeDataProvider);
            SetParameters(gITTypeDataProvider);
        }

        /// <summary>
        /// Gets the referance for Stator & Rotor functions
        /// </summary>
        private void SetFunctions(IGITTypeDataProvider typeDataProvider)
        {
            // The FunctionBlock key alone selects the block type. Stator and Rotor are the only
            // two values this class asks for.
            statorProtectionFunctionTypeId = typeDataProvider.GetIFunctionBlockTypeGuid(FunctionBlock.Stator);
            rotorProtectionFunctionTypeId = typeDataProvider.GetIFunctionBlockTypeGuid(FunctionBlock.Rotor);
        }

        /// <summary>
        /// Gets the referance for Stator & Rotor signals.
        /// </summary>
        /// <param name="typeDataProvider"></param>
        private void SetSignals(IGITTypeDataProvider typeDataProvider)
        {
            // Each stator line pairs FunctionBlock.Stator with a Stator-suffixed Signal member.
            // Adding a signal needs a field, a line here and a getter, because nothing maps them
            // automatically.
            refImpedanceSelectionOutputStator = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Stator, Signal.RefImpedanceSelectionOutputStator);
            refImpedanceRealPartStator = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Stator, Signal.RefImpedanceRealPartStator);
            refImpedanceImaginaryPartStator = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Stator, Signal.RefImpedanceImaginaryPartStator);
            // The stator trip and alarm fields are read from the TripStator and AlarmStator
            // members, whose lookup names are TripBoolStator and AlarmBoolStator.
            tripStator = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Stator, Signal.TripStator);
            // In the stator block, error and error status are read before alarm, while the rotor
            // block reads alarm first. Each call writes its own field, so this order only matters
            // for which fields are filled if a call throws.
            errorStator = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Stator, Signal.ErrorStator);
            errorStausStator = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Stator, Signal.ErrorStatusStator);
            alaramStator = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Stator, Signal.AlarmStator);
            impedanceRealStator = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Stator, Signal.ImpedanceRealStator);
            impedanceImaginaryStator = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Stator, Signal.ImpedaceImaginaryStator);
            averageImpedanceRealStator = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Stator, Signal.AverageImpedanceRealStator);
            averageImpedanceImaginaryStator = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Stator, Signal.AverageImpedaceImaginaryStator);
            stdDeviationImpedanceStator = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Stator, Signal.StdDeviationImpedanceStator);
            calcVoltageAmplitudeStator = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Stator, Signal.CalcVoltageAmplitudeStator);
            calcVoltageAngleStator = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Stator, Signal.CalcVoltageAngleStator);
            calcVoltageFreqStator = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Stator, Signal.CalcVoltageFreqStator);
            calcCurrentAmplitudeStator = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Stator, Signal.CalcCurrentAmplitudeStator);
            calcCurrentAngleStator = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Stator, Signal.CalcCurrentAngleStator);
            calcCurrentFreqStator = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Stator, Signal.CalcCurrentFreqStator);
            peakToPeakVoltageAmplitudeStator = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Stator, Signal.PeakToPeakVoltageAmplitudeStator);
            rmsVoltageStator = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Stator, Signal.RmsVoltageStator);
            peakToPeakCurrentAmplitudeStator = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Stator, Signal.PeakToPeakCurrentAmplitudeStator);
            rmsCurrentStator = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Stator, Signal.RmsCurrentStator);
            // The stator behaviour value is read here with the signal lookup and stored apart from
            // the parameter fields that SetParameters fills.
            behaviourParameterStator = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Stator, Signal.BehaviourParameterStator);

            // The rotor block repeats the stator sequence with FunctionBlock.Rotor, again one
            // field per call and no field read back.
            refImpedanceSelectionOutputRotor = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Rotor, Signal.RefImpedanceSelectionOutputRotor);
            refImpedanceRealPartRotor = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Rotor, Signal.RefImpedanceRealPartRotor);
            refImpedanceImaginaryPartRotor = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Rotor, Signal.RefImpedanceImaginaryPartRotor);
            tripRotor = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Rotor, Signal.TripRotor);
            alaramRotor = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Rotor, Signal.AlarmRotor);
            errorRotor = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Rotor, Signal.ErrorRotor);
            errorStausRotor = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Rotor, Signal.ErrorStatusRotor);
            impedanceRealRotor = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Rotor, Signal.ImpedanceRealRotor);
            impedaceImaginaryRotor = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Rotor, Signal.ImpedaceImaginaryRotor);
            averageImpedanceRealRotor = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Rotor, Signal.AverageImpedanceRealRotor);
            averageImpedaceImaginaryRotor = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Rotor, Signal.AverageImpedaceImaginaryRotor);
            stdDeviationImpedanceRotor = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Rotor, Signal.StdDeviationImpedanceRotor);
            calcVoltageAmplitudeRotor = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Rotor, Signal.CalcVoltageAmplitudeRotor);
            calcVoltageAngleRotor = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Rotor, Signal.CalcVoltageAngleRotor);
            calcVoltageFreqRotor = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Rotor, Signal.CalcVoltageFreqRotor);
            calcCurrentAmplitudeRotor = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Rotor, Signal.CalcCurrentAmplitudeRotor);
            calcCurrentAngleRotor = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Rotor, Signal.CalcCurrentAngleRotor);
            calcCurrentFreqRotor = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Rotor, Signal.CalcCurrentFreqRotor);
            peakToPeakVoltageAmplitudeRotor = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Rotor, Signal.PeakToPeakVoltageAmplitudeRotor);
            rmsVoltageRotor = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Rotor, Signal.RmsVoltageRotor);
            peakToPeakCurrentAmplitudeRotor = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Rotor, Signal.PeakToPeakCurrentAmplitudeRotor);
            rmsCurrentRotor = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Rotor, Signal.RmsCurrentRotor);
            // As on the stator side, this rotor behaviour value comes from a Signal member, so it
            // is set here rather than in SetParameters.
            behaviourParameterRotor = typeDataProvider.GetISignalTypeGuid(FunctionBlock.Rotor, Signal.BehaviourParameterRotor);
        }

        /// <summary>
        /// Gets the Guid for Stator & Rotor parameters.
        /// </summary>
        /// <param name="typeDataProvider"></param>
        private void SetParameters(IGITTypeDataProvider typeDataProvider)
        {
            // Parameters use GetParameterGuid, a different provider call from the signal lookups.
            // Each is still keyed by the block and a block-suffixed Parameter member.
            multConstRealStator = typeDataProvider.GetParameterGuid(FunctionBlock.Stator, Parameter.MultConstRealStator);
            multConstImaginaryStator = typeDataProvider.GetParameterGuid(FunctionBlock.Stator, Parameter.MultConstImaginaryStator);
            addConstRealStator = typeDataProvider.GetParameterGuid(FunctionBlock.Stator, Parameter.AddConstRealStator);
            addConstImaginaryStator = typeDataProvider.GetParameterGuid(FunctionBlock.Stator, Parameter.AddConstImaginaryStator);
            // These ten lines cover all five stator reference-impedance pairs, resistance first
            // and then reactance for each ordinal.
            firstRefImpedanceResistanceStator = typeDataProvider.GetParameterGuid(FunctionBlock.Stator, Parameter.FirstRefImpedanceResistanceStator);
            firstRefImpedanceReactanceStator = typeDataProvider.GetParameterGuid(FunctionBlock.Stator, Parameter.FirstRefImpedanceReactanceStator);
            secondRefImpedanceResistanceStator = typeDataProvider.GetParameterGuid(FunctionBlock.Stator, Parameter.SecondRefImpedanceResistanceStator);
            secondRefImpedanceReactanceStator = typeDataProvider.GetParameterGuid(FunctionBlock.Stator, Parameter.SecondRefImpedanceReactanceStator);
            thirdRefImpedanceResistanceStator = typeDataProvider.GetParameterGuid(FunctionBlock.Stator, Parameter.ThirdRefImpedanceResistanceStator);
            thirdRefImpedanceReactanceStator = typeDataProvider.GetParameterGuid(FunctionBlock.Stator, Parameter.ThirdRefImpedanceReactanceStator);
            fourthRefImpedanceResistanceStator = typeDataProvider.GetParameterGuid(FunctionBlock.Stator, Parameter.FourthRefImpedanceResistanceStator);
            fourthRefImpedanceReactanceStator = typeDataProvider.GetParameterGuid(FunctionBlock.Stator, Parameter.FourthRefImpedanceReactanceStator);
            fifthRefImpedanceResistanceStator = typeDataProvider.GetParameterGuid(FunctionBlock.Stator, Parameter.FifthRefImpedanceResistanceStator);
            fifthRefImpedanceReactanceStator = typeDataProvider.GetParameterGuid(FunctionBlock.Stator, Parameter.FifthRefImpedanceReactanceStator);
            // Parameter.ToolBlockTripStator fills toolBlockTripStator. The trip signal is a different identifier,
            // read in SetSignals into tripStator.
            toolBlockTripStator = typeDataProvider.GetParameterGuid(FunctionBlock.Stator, Parameter.ToolBlockTripStator);
            maxLimitRMSVoltageStator = typeDataProvider.GetParameterGuid(FunctionBlock.Stator, Parameter.MaxLimitRMSVoltageStator);
            maxLimitRMSCurrentStator = typeDataProvider.GetParameterGuid(FunctionBlock.Stator, Parameter.MaxLimitRMSCurrentStator);
            // The minimum current is read before the minimum voltage, the reverse of the field
            // order. The targets are distinct fields, so the order has no effect on the stored
            // values.
            minLimitRMSCurrentStator = typeDataProvider.GetParameterGuid(FunctionBlock.Stator, Parameter.MinLimitRMSCurrentStator);
            minLimitRMSVoltageStator = typeDataProvider.GetParameterGuid(FunctionBlock.Stator, Parameter.MinLimitRMSVoltageStator);
            // Injected frequency and the rTrip and rAlarm values end the stator parameters and
            // have direct rotor counterparts below.
            injectedFrequencyStator= typeDataProvider.GetParameterGuid(FunctionBlock.Stator, Parameter.InjectedFrequencyStator);
            rTripStator= typeDataProvider.GetParameterGuid(FunctionBlock.Stator, Parameter.RTripStator);
            rAlarmStator= typeDataProvider.GetParameterGuid(FunctionBlock.Stator, Parameter.RAlarmStator);

            // The rotor parameter list matches the stator's in kind, but only the first and second
            // reference-impedance pairs are read, because no rotor field exists for a third to
            // fifth pair.
            multConstRealRotor = typeDataProvider.GetParameterGuid(FunctionBlock.Rotor, Parameter.MultConstRealRotor);
            multConstImaginaryRotor = typeDataProvider.GetParameterGuid(FunctionBlock.Rotor, Parameter.MultConstImaginaryRotor);
            addConstRealRotor = typeDataProvider.GetParameterGuid(FunctionBlock.Rotor, Parameter.AddConstRealRotor);
            addConstImaginaryRotor = typeDataProvider.GetParameterGuid(FunctionBlock.Rotor, Parameter.AddConstImaginaryRotor);
            firstRefImpedanceResistanceRotor = typeDataProvider.GetParameterGuid(FunctionBlock.Rotor, Parameter.FirstRefImpedanceResistanceRotor);
            firstRefImpedanceReactanceRotor = typeDataProvider.GetParameterGuid(FunctionBlock.Rotor, Parameter.FirstRefImpedanceReactanceRotor);
            secondRefImpedanceResistanceRotor = typeDataProvider.GetParameterGuid(FunctionBlock.Rotor, Parameter.SecondRefImpedanceResistanceRotor);
            secondRefImpedanceReactanceRotor = typeDataProvider.GetParameterGuid(FunctionBlock.Rotor, Parameter.SecondRefImpedanceReactanceRotor);
            // Parameter.ToolBlockTripRotor is the rotor tool-block trip parameter. It is separate from the
            // tripRotor signal field.
            toolBlockTripRotor = typeDataProvider.GetParameterGuid(FunctionBlock.Rotor, Parameter.ToolBlockTripRotor);
            maxLimitRMSVoltageRotor = typeDataProvider.GetParameterGuid(FunctionBlock.Rotor, Parameter.MaxLimitRMSVoltageRotor);
            maxLimitRMSCurrentRotor = typeDataProvider.GetParameterGuid(FunctionBlock.Rotor, Parameter.MaxLimitRMSCurrentRotor);
            
            // Minimum current again comes before minimum voltage, as on the stator side, and each
            // call writes its own field.
            minLimitRMSCurrentRotor = typeDataProvider.GetParameterGuid(FunctionBlock.Rotor, Parameter.MinLimitRMSCurrentRotor);
            minLimitRMSVoltageRotor = typeDataProvider.GetParameterGuid(FunctionBlock.Rotor, Parameter.MinLimitRMSVoltageRotor);
            // The last three rotor lookups mirror the stator's injected frequency, rTrip and
            // rAlarm, keyed by FunctionBlock.Rotor.
            injectedFrequencyRotor = typeDataProvider.GetParameterGuid(FunctionBlock.Rotor, Parameter.InjectedFrequencyRotor);
            rTripRotor = typeDataProvider.GetParameterGuid(FunctionBlock.Rotor, Parameter.RTripRotor);
            rAlarmRotor = typeDataProvider.GetParameterGuid(FunctionBlock.Rotor, Parameter.RAlarmRotor);

        }

        /// <summary>
        /// Gets the referance for Stator & Rotor signals and parameters
        /// </summary>
        public Guid RefImpedanceSelectionOutputStator
        {
            // This getter and every getter below return their cached field unchanged and never
            // call the provider. They all return the default Guid until Initialize has completed.
            get { return refImpedanceSelectionOutputStator; }
        }

        public Guid RefImpedanceRealPartStator
        {
            get { return refImpedanceRealPartStator; }
        }

        public Guid RefImpedanceImaginaryPartStator
        {
            get { return refImpedanceImaginaryPartStator; }
        }
        
        public Guid TripStator
        {
            get { return tripStator; }
        }
        
        /// <summary>
        /// Returns the field alaramStator, which was filled from Signal.AlarmStator.
        /// </summary>
        public Guid AlarmStator
        {
            get { return alaramStator; }
        }
        
        public Guid ErrorStator
        {
            get { return errorStator; }
        }

        /// <summary>
        /// Returns errorStausStator, which SetSignals filled from Signal.ErrorStatusStator.
        /// </summary>
        public Guid ErrorStausStator
        {
            get { return errorStausStator; }
        }

        public Guid ImpedanceRealStator
        {
            get { return impedanceRealStator; }
        }

        /// <summary>
        /// The property keeps the "Impedace" spelling, but it returns the field
        /// impedanceImaginaryStator.
        /// </summary>
        public Guid ImpedaceImaginaryStator
        {
            get { return impedanceImaginaryStator; }
        }

        public Guid AverageImpedanceRealStator
        {
            get { return averageImpedanceRealStator; }
        }

        /// <summary>
        /// Returns averageImpedanceImaginaryStator, although the property name uses the "Impedace"
        /// spelling.
        /// </summary>
        public Guid AverageImpedaceImaginaryStator
        {
            get { return averageImpedanceImaginaryStator; }
        }

        public Guid StdDeviationImpedanceStator
        {
            get { return stdDeviationImpedanceStator; }
        }
        
        public Guid CalcVoltageAmplitudeStator
        {
            get { return calcVoltageAmplitudeStator; }
        }

        public Guid CalcVoltageAngleStator
        {
            get { return calcVoltageAngleStator; }
        }

        public Guid CalcVoltageFreqStator
        {
            get { return calcVoltageFreqStator; }
        }

        public Guid CalcCurrentAmplitudeStator
        {
            get { return calcCurrentAmplitudeStator; }
        }

        public Guid CalcCurrentAngleStator
        {
            get { return calcCurrentAngleStator; }
        }

        public Guid CalcCurrentFreqStator
        {
            get { return calcCurrentFreqStator; }
        }

        public Guid PeakToPeakVoltageAmplitudeStator
        {
            get { return peakToPeakVoltageAmplitudeStator; }
        }

        public Guid RmsVoltageStator
        {
            get { return rmsVoltageStator; }
        }

        public Guid PeakToPeakCurrentAmplitudeStator
        {
            get { return peakToPeakCurrentAmplitudeStator; }
        }
       

        /// <summary>
        /// The rotor reference-impedance getters begin here, and the stator getter RmsCurrentStator
        /// is placed among them.
        /// </summary>
        public Guid RefImpedanceSelectionOutputRotor
        {
            get { return refImpedanceSelectionOutputRotor; }
        }

        public Guid RefImpedanceRealPartRotor
        {
            get { return refImpedanceRealPartRotor; }
        }

        public Guid RefImpedanceImaginaryPartRotor
        {
            get { return refImpedanceImaginaryPartRotor; }
        }

        /// <summary>
        /// Declared among the rotor getters, but it returns the stator field rmsCurrentStator,
        /// filled with FunctionBlock.Stator.
        /// </summary>
        public Guid RmsCurrentStator
        {
            get { return rmsCurrentStator; }
        }

        public Guid TripRotor
        {
            get { return tripRotor; }
        }

        public Guid AlarmRotor
        {
            // Returns alaramRotor, filled from Signal.AlarmRotor in SetSignals.
            get { return alaramRotor; }
        }

        public Guid ErrorRotor
        {
            get { return errorRotor; }
        }
  
        public Guid ErrorStausRotor
        {
            get { return errorStausRotor; }
        }

        public Guid ImpedanceRealRotor
        {
            get { return impedanceRealRotor; }
        }

        /// <summary>
        /// Returns impedaceImaginaryRotor. Here the field, property and Signal member all share the
        /// "Impedace" spelling.
        /// </summary>
        public Guid ImpedaceImaginaryRotor
        {
            get { return impedaceImaginaryRotor; }
        }
        
        public Guid AverageImpedanceRealRotor
        {
            get { return averageImpedanceRealRotor; }
        }
        
        public Guid AverageImpedaceImaginaryRotor
        {
            get { return averageImpedaceImaginaryRotor; }
        }
        
        public Guid StdDeviationImpedanceRotor
        {
            get { return stdDeviationImpedanceRotor; }
        }
        
        public Guid CalcVoltageAmplitudeRotor
        {
            get { return calcVoltageAmplitudeRotor; }
        }
        
        public Guid CalcVoltageAngleRotor
        {
            get { return calcVoltageAngleRotor; }
        }
        
        public Guid CalcVoltageFreqRotor
        {
            get { return calcVoltageFreqRotor; }
        }
        
        public Guid CalcCurrentAmplitudeRotor
        {
            get { return calcCurrentAmplitudeRotor; }
        }
        
        public Guid CalcCurrentAngleRotor
        {
            get { return calcCurrentAngleRotor; }
        }
        
        public Guid CalcCurrentFreqRotor
        {
            get { return calcCurrentFreqRotor; }
        }
        
        public Guid PeakToPeakVoltageAmplitudeRotor
        {
            get { return peakToPeakVoltageAmplitudeRotor; }
        }
        
        public Guid RmsVoltageRotor
        {
            get { return rmsVoltageRotor; }
        }
        
        public Guid PeakToPeakCurrentAmplitudeRotor
        {
            get { return peakToPeakCurrentAmplitudeRotor; }
        }
        
        public Guid RmsCurrentRotor
        {
            get { return rmsCurrentRotor; }
        }
        
        /// <summary>
        /// This is the parameter identifier from Parameter.ToolBlockTripStator. The signal identifier is exposed
        /// as TripStator.
        /// </summary>
        public Guid ToolBlockTripStator
        {
            get { return toolBlockTripStator; }
        }

        /// <summary>
        /// The stator RMS limit getters expose parameter identifiers, not the measured RMS signals
        /// returned by RmsVoltageStator and RmsCurrentStator.
        /// </summary>
        public Guid MaxLimitRMSVoltageStator
        {
            get { return maxLimitRMSVoltageStator; }
        }

        public Guid MaxLimitRMSCurrentStator
        {
            get { return maxLimitRMSCurrentStator; }
        }

        public Guid MinLimitRMSVoltageStator
        {
            get { return minLimitRMSVoltageStator; }
        }

        public Guid MinLimitRMSCurrentStator
        {
            get { return minLimitRMSCurrentStator; }
        }

        /// <summary>
        /// This is the parameter identifier from Parameter.ToolBlockTripRotor. The signal identifier is
        /// exposed as TripRotor.
        /// </summary>
        public Guid ToolBlockTripRotor
        {
            get { return toolBlockTripRotor; }
        }

        /// <summary>
        /// The rotor limit getters mirror the stator ones, and each returns a field filled with
        /// FunctionBlock.Rotor.
        /// </summary>
        public Guid MaxLimitRMSVoltageRotor
        {
            get { return maxLimitRMSVoltageRotor; }
        }

        public Guid MaxLimitRMSCurrentRotor
        {
            get { return maxLimitRMSCurrentRotor; }
        }

        public Guid MinLimitRMSVoltageRotor
        {
            get { return minLimitRMSVoltageRotor; }
        }

        public Guid MinLimitRMSCurrentRotor
        {
            get { return minLimitRMSCurrentRotor; }
        }

        public Guid MultConstRealStator
        {
            get { return multConstRealStator; }
        }

        public Guid MultConstImaginaryStator
        {
            get { return multConstImaginaryStator; }
        }

        public Guid AddConstRealStator
        {
            get { return addConstRealStator; }
        }

        public Guid AddConstImaginaryStator
        {
            get { return addConstImaginaryStator; }
        }

        /// <summary>
        /// The numbered stator reference-impedance getters run from first to fifth, and each
        /// ordinal has a resistance and a reactance getter.
        /// </summary>
        public Guid FirstRefImpedanceResistanceStator
        {
            get { return firstRefImpedanceResistanceStator; }
            
        }

        public Guid FirstRefImpedanceReactanceStator
        {
            get { return firstRefImpedanceReactanceStator; }
        }
        
        public Guid SecondRefImpedanceResistanceStator
        {
            get { return secondRefImpedanceResistanceStator; }
        }

        public Guid SecondRefImpedanceReactanceStator
        {
            get { return secondRefImpedanceReactanceStator; }
        }
               
        public Guid ThirdRefImpedanceResistanceStator
        {
            get { return thirdRefImpedanceResistanceStator; }
        }
               
        public Guid ThirdRefImpedanceReactanceStator
        {
            get { return thirdRefImpedanceReactanceStator; }
        }
        
        public Guid FourthRefImpedanceResistanceStator
        {
            get { return fourthRefImpedanceResistanceStator; }
        }
        
        public Guid FourthRefImpedanceReactanceStator
        {
            get { return fourthRefImpedanceReactanceStator; }
        }
        
        /// <summary>
        /// The fourth and fifth pairs exist only for the stator. No rotor getter matches them.
        /// </summary>
        public Guid FifthRefImpedanceResistanceStator
        {
            get { return fifthRefImpedanceResistanceStator; }
        }
        
        public Guid FifthRefImpedanceReactanceStator
        {
            get { return fifthRefImpedanceReactanceStator; }
        }
        
        public Guid InjectedFrequencyStator
        {
            get { return injectedFrequencyStator; }
        }
        
        public Guid RTripStator
        {
            get { return rTripStator; }
        }
        
        public Guid RAlarmStator
        {
            get { return rAlarmStator; }
        }
        
        /// <summary>
        /// The rotor parameter getters start here and cover the same kinds as the stator's, except
        /// for the third to fifth reference-impedance pairs.
        /// </summary>
        public Guid MultConstRealRotor
        {
            get { return multConstRealRotor; }
        }

        public Guid MultConstImaginaryRotor
        {
            get { return multConstImaginaryRotor; }
        }

        public Guid AddConstRealRotor
        {
            get { return addConstRealRotor; }
        }

        public Guid AddConstImaginaryRotor
        {
            get { return addConstImaginaryRotor; }
        }

        /// <summary>
        /// The rotor exposes only a first and a second reference-impedance pair.
        /// </summary>
        public Guid FirstRefImpedanceResistanceRotor
        {
            get { return firstRefImpedanceResistanceRotor; }
        }

        public Guid FirstRefImpedanceReactanceRotor
        {
            get { return firstRefImpedanceReactanceRotor; }
        }

        public Guid SecondRefImpedanceResistanceRotor
        {
            get { return secondRefImpedanceResistanceRotor; }
        }

        public Guid SecondRefImpedanceReactanceRotor
        {
            get { return secondRefImpedanceReactanceRotor; }
        }

        public Guid InjectedFrequencyRotor
        {
            get { return injectedFrequencyRotor; }
        }

        public Guid RTripRotor
        {
            get { return rTripRotor; }
        }

        public Guid RAlarmRotor
        {
            get { return rAlarmRotor; }
        }

        /// <summary>
        /// Gets the IFunctionBlockTypeGuid for Stator & Rotor functions
        /// </summary>
        public Guid StatorProtectionFunctionTypeId
        {
            // These block type identifiers come from SetFunctions, which runs before the signal
            // and parameter lookups in Initialize.
            get { return statorProtectionFunctionTypeId; }
        }

        public Guid RotorProtectionFunctionTypeId
        {
            get { return rotorProtectionFunctionTypeId; }
        }

        /// <summary>
        /// Although named as a parameter, this returns the value read through the signal lookup in
        /// SetSignals.
        /// </summary>
        public Guid BehaviourParameterRotor
        {
            get { return behaviourParameterRotor; }
        }

        /// <summary>
        /// Same as the rotor case: the stator behaviour value is a signal lookup result, not a
        /// GetParameterGuid result.
        /// </summary>
        public Guid BehaviourParameterStator
        {
            get { return behaviourParameterStator; }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Dispose clears neither the cached Guids nor the provider reference, so the getters and
        /// GitTypeDataProvider still return their values after it runs.
        /// </summary>
        public void Dispose()
        {
            // This call is the whole body of Dispose, and the class shows no finalizer of its own.
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
