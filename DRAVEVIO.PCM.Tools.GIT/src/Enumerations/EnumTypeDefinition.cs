/*
 * Defines the enums that name the tool's signals, parameters, function blocks and statuses, and
 * attaches to many constants a GITLookUpName string. Enumeration.GetString reads that string back
 * by reflection and returns string.Empty where none is attached. The IGITTypeDataProvider methods
 * take a FunctionBlock together with a Signal or Parameter constant to resolve a type GUID.
 * ViewMode carries MethodName attributes instead, and GITConnPackCategory supplies the Category of
 * a GITConnPackException. Constants without explicit values are numbered by position, so inserting
 * or reordering constants changes their numbers.
 */
using System;

namespace DRAVEVIO.PCM.Tools.GIT.Enumerations
{
    /// <summary>
    /// Common enum type used for this package.
    /// </summary>
    public enum Signal
    {
        /// <summary>
        /// Constant names and lookup strings differ in places: TripStator carries "TripBoolStator"
        /// and ImpedanceRealStator carries "ImpedanceResistanceStator", so the attribute value is
        /// the text to search for. GetString finds the attribute on the member named by ToString,
        /// so a constant and its attribute must stay on the same field.
        /// </summary>
        [GITInterfaces.GITLookUpName("RefImpedanceSelectionStator")]
        RefImpedanceSelectionStator,
        [GITInterfaces.GITLookUpName("RefImpedanceSelectionOutputStator")]
        RefImpedanceSelectionOutputStator,
        [GITInterfaces.GITLookUpName("RefImpedanceRealPartStator")]
        RefImpedanceRealPartStator,
        [GITInterfaces.GITLookUpName("RefImpedanceImaginaryPartStator")]
        RefImpedanceImaginaryPartStator,
        [GITInterfaces.GITLookUpName("TripBoolStator")]
        TripStator,
        [GITInterfaces.GITLookUpName("AlarmBoolStator")]
        AlarmStator,
        [GITInterfaces.GITLookUpName("ErrorIntStator")]
        ErrorStator,
        [GITInterfaces.GITLookUpName("ErrorBoolStator")]
        ErrorStatusStator,
        [GITInterfaces.GITLookUpName("ImpedanceResistanceStator")]
        ImpedanceRealStator,
        [GITInterfaces.GITLookUpName("ImpedanceReactanceStator")]
        ImpedaceImaginaryStator,
        [GITInterfaces.GITLookUpName("AverageImpedanceResistanceStator")]
        AverageImpedanceRealStator,
        [GITInterfaces.GITLookUpName("AverageImpedanceReactanceStator")]
        AverageImpedaceImaginaryStator,
        [GITInterfaces.GITLookUpName("StdDeviationInImpedanceStator")]
        StdDeviationImpedanceStator,
        [GITInterfaces.GITLookUpName("InjectedVoltageAmplitudeStator")]
        CalcVoltageAmplitudeStator,
        [GITInterfaces.GITLookUpName("InjectedVoltageAngleStator")]
        CalcVoltageAngleStator,
        [GITInterfaces.GITLookUpName("InjectedVoltageFreqStator")]
        CalcVoltageFreqStator,
        [GITInterfaces.GITLookUpName("InjectedCurrentAmplitudeStator")]
        CalcCurrentAmplitudeStator,
        [GITInterfaces.GITLookUpName("InjectedCurrentAngleStator")]
        CalcCurrentAngleStator,
        [GITInterfaces.GITLookUpName("InjectedCurrentFreqStator")]
        CalcCurrentFreqStator,
        /// <summary>
        /// The RMS and peak-to-peak signals carry lookup strings without a Stator or Rotor suffix,
        /// and the rotor constants reuse the same four strings. So GetString(RmsCurrentStator) and
        /// GetString(RmsCurrentRotor) both return "RmsCurrent", and only the FunctionBlock passed
        /// alongside them differs.
        /// </summary>
        [GITInterfaces.GITLookUpName("RmsCurrent")]
        RmsCurrentStator,
        [GITInterfaces.GITLookUpName("PeakToPeakCurrentAmplitude")]
        PeakToPeakCurrentAmplitudeStator,
        [GITInterfaces.GITLookUpName("PeakToPeakVoltageAmplitude")]
        PeakToPeakVoltageAmplitudeStator,
        [GITInterfaces.GITLookUpName("RmsVoltage")]
        RmsVoltageStator,
        [GITInterfaces.GITLookUpName("BehaviourParameterStator")]
        BehaviourParameterStator,
        /// <summary>
        /// The rotor constants repeat the stator lookup names with a Rotor suffix. The stator block
        /// holds 24 constants, numbered 0 to 23, so RefImpedanceSelectionRotor is 24.
        /// </summary>
        [GITInterfaces.GITLookUpName("RefImpedanceSelectionRotor")]
        RefImpedanceSelectionRotor,
        [GITInterfaces.GITLookUpName("RefImpedanceSelectionOutputRotor")]
        RefImpedanceSelectionOutputRotor,
        [GITInterfaces.GITLookUpName("RefImpedanceRealPartRotor")]
        RefImpedanceRealPartRotor,
        [GITInterfaces.GITLookUpName("RefImpedanceImaginaryPartRotor")]
        RefImpedanceImaginaryPartRotor,
        [GITInterfaces.GITLookUpName("TripBoolRotor")]
        TripRotor,
        [GITInterfaces.GITLookUpName("AlarmBoolRotor")]
        AlarmRotor,
        [GITInterfaces.GITLookUpName("ErrorIntRotor")]
        ErrorRotor,
        [GITInterfaces.GITLookUpName("ErrorBoolRotor")]
        ErrorStatusRotor,
        [GITInterfaces.GITLookUpName("ImpedanceResistanceRotor")]
        ImpedanceRealRotor,
        [GITInterfaces.GITLookUpName("ImpedanceReactanceRotor")]
        ImpedaceImaginaryRotor,
        [GITInterfaces.GITLookUpName("AverageImpedanceResistanceRotor")]
        AverageImpedanceRealRotor,
        [GITInterfaces.GITLookUpName("AverageImpedanceReactanceRotor")]
        AverageImpedaceImaginaryRotor,
        [GITInterfaces.GITLookUpName("StdDeviationInImpedanceRotor")]
        StdDeviationImpedanceRotor,
        [GITInterfaces.GITLookUpName("InjectedVoltageAmplitudeRotor")]
        CalcVoltageAmplitudeRotor,
        [GITInterfaces.GITLookUpName("InjectedVoltageAngleRotor")]
        CalcVoltageAngleRotor,
        [GITInterfaces.GITLookUpName("InjectedVoltageFreqRotor")]
        CalcVoltageFreqRotor,
        [GITInterfaces.GITLookUpName("InjectedCurrentAmplitudeRotor")]
        CalcCurrentAmplitudeRotor,
        [GITInterfaces.GITLookUpName("InjectedCurrentAngleRotor")]
        CalcCurrentAngleRotor,
        [GITInterfaces.GITLookUpName("InjectedCurrentFreqRotor")]
        CalcCurrentFreqRotor,
        /// <summary>
        /// These four rotor constants come in a different order from the stator ones, with voltage
        /// first here and current first there. For example, RmsCurrentStator is 19 but
        /// RmsCurrentRotor is 46, not 19 + 24, so the offset of 24 does not hold for them.
        /// </summary>
        [GITInterfaces.GITLookUpName("PeakToPeakVoltageAmplitude")]
        PeakToPeakVoltageAmplitudeRotor,
        [GITInterfaces.GITLookUpName("RmsVoltage")]
        RmsVoltageRotor,
        [GITInterfaces.GITLookUpName("PeakToPeakCurrentAmplitude")]
        PeakToPeakCurrentAmplitudeRotor,
        [GITInterfaces.GITLookUpName("RmsCurrent")]
        RmsCurrentRotor,
        [GITInterfaces.GITLookUpName("BehaviourParameterRotor")]
        BehaviourParameterRotor
    }
    /// <summary>
    /// Definition of Common parameters.
    /// </summary>
    public enum Parameter
    {
        // Stator parameters
        [GITInterfaces.GITLookUpName("TripBlockFromGITStator")]
        ToolBlockTripStator,
        [GITInterfaces.GITLookUpName("MaxLimitRMSVoltageStator")]
        MaxLimitRMSVoltageStator,
        [GITInterfaces.GITLookUpName("MaxLimitRMSCurrentStator")]
        MaxLimitRMSCurrentStator,
        [GITInterfaces.GITLookUpName("MinLimitRMSVoltageStator")]
        MinLimitRMSVoltageStator,
        [GITInterfaces.GITLookUpName("MinLimitRMSCurrentStator")]
        MinLimitRMSCurrentStator,
        [GITInterfaces.GITLookUpName("MultiplicationConstRealStator")]
        MultConstRealStator,
        [GITInterfaces.GITLookUpName("MultiplicationConstImaginaryStator")]
        MultConstImaginaryStator,
        [GITInterfaces.GITLookUpName("AdditiveConstRealStator")]
        AddConstRealStator,
        [GITInterfaces.GITLookUpName("AdditiveConstImaginaryStator")]
        AddConstImaginaryStator,
        /// <summary>
        /// The stator has five reference resistance and reactance pairs, matching
        /// ReferenceImpedance one to five. The rotor has only First and Second, matching
        /// RefImpedanceNumber FirstImpedance and SecondImpedance.
        /// </summary>
        [GITInterfaces.GITLookUpName("FirstReferenceResistanceStator")]
        FirstRefImpedanceResistanceStator,
        [GITInterfaces.GITLookUpName("FirstReferenceReactanceStator")]
        FirstRefImpedanceReactanceStator,
        [GITInterfaces.GITLookUpName("SecondReferenceResistanceStator")]
        SecondRefImpedanceResistanceStator,
        [GITInterfaces.GITLookUpName("SecondReferenceReactanceStator")]
        SecondRefImpedanceReactanceStator,
        [GITInterfaces.GITLookUpName("ThirdReferenceResistanceStator")]
        ThirdRefImpedanceResistanceStator,
        [GITInterfaces.GITLookUpName("ThirdReferenceReactanceStator")]
        ThirdRefImpedanceReactanceStator,
        [GITInterfaces.GITLookUpName("FourthReferenceResistanceStator")]
        FourthRefImpedanceResistanceStator,
        [GITInterfaces.GITLookUpName("FourthReferenceReactanceStator")]
        FourthRefImpedanceReactanceStator,
        [GITInterfaces.GITLookUpName("FifthReferenceResistanceStator")]
        FifthRefImpedanceResistanceStator,
        [GITInterfaces.GITLookUpName("FifthReferenceReactanceStator")]
        FifthRefImpedanceReactanceStator,
        [GITInterfaces.GITLookUpName("InjectedFrequencyStator")]
        InjectedFrequencyStator,
        [GITInterfaces.GITLookUpName("RTripStator")]
        RTripStator,
        [GITInterfaces.GITLookUpName("RAlarmStator")]
        RAlarmStator,
        // Rotor parameters
        [GITInterfaces.GITLookUpName("TripBlockFromGITRotor")]
        ToolBlockTripRotor,
        [GITInterfaces.GITLookUpName("MaxLimitRMSVoltageRotor")]
        MaxLimitRMSVoltageRotor,
        [GITInterfaces.GITLookUpName("MaxLimitRMSCurrentRotor")]
        MaxLimitRMSCurrentRotor,
        [GITInterfaces.GITLookUpName("MinLimitRMSVoltageRotor")]
        MinLimitRMSVoltageRotor,
        [GITInterfaces.GITLookUpName("MinLimitRMSCurrentRotor")]
        MinLimitRMSCurrentRotor,
        [GITInterfaces.GITLookUpName("MultiplicationConstRealRotor")]
        MultConstRealRotor,
        [GITInterfaces.GITLookUpName("MultiplicationConstImaginaryRotor")]
        MultConstImaginaryRotor,
        [GITInterfaces.GITLookUpName("AdditiveConstRealRotor")]
        AddConstRealRotor,
        [GITInterfaces.GITLookUpName("AdditiveConstImaginaryRotor")]
        AddConstImaginaryRotor,
        /// <summary>
        /// Stator parameters are numbered 0 to 21, and ToolBlockTripRotor is 22. Because the rotor
        /// has only two reference pairs, InjectedFrequencyRotor is 35 while InjectedFrequencyStator
        /// is 19. So the offset of 22 between matching stator and rotor parameters holds only up to
        /// AddConstImaginary.
        /// </summary>
        [GITInterfaces.GITLookUpName("FirstReferenceResistanceRotor")]
        FirstRefImpedanceResistanceRotor,
        [GITInterfaces.GITLookUpName("FirstReferenceReactanceRotor")]
        FirstRefImpedanceReactanceRotor,
        [GITInterfaces.GITLookUpName("SecondReferenceResistanceRotor")]
        SecondRefImpedanceResistanceRotor,
        [GITInterfaces.GITLookUpName("SecondReferenceReactanceRotor")]
        SecondRefImpedanceReactanceRotor,
        [GITInterfaces.GITLookUpName("InjectedFrequencyRotor")]
        InjectedFrequencyRotor,
        [GITInterfaces.GITLookUpName("RTripRotor")]
        RTripRotor,
        [GITInterfaces.GITLookUpName("RAlarmRotor")]
        RAlarmRotor
    }

    /// <summary>
    /// Definition of Common function block.
    /// </summary>
    public enum FunctionBlock
    {
        //common
        [GITInterfaces.GITLookUpName("STTIPHIZ")]
        Stator,
        [GITInterfaces.GITLookUpName("ROTIPHIZ")]
        Rotor,
        /// <summary>
        /// None has no GITLookUpName, so GetString(FunctionBlock.None) returns string.Empty.
        /// </summary>
        None,
        /// <summary>
        /// V010_TERMINAL comes after None, so its numeric value is 3. Inserting a constant before it
        /// changes that value.
        /// </summary>
        [GITInterfaces.GITLookUpName("TERMINALID")]
        V010_TERMINAL
    }
    /// <summary>
    /// Definition of common reference impedance.
    /// </summary>
    [Serializable]
    public enum ReferenceImpedance
    {
        /// <summary>
        /// The numbers match the ordinal in the Parameter names (one = 1, up to five = 5), and
        /// Undefined = 0 means no reference is selected.
        /// </summary>
        Undefined = 0,
        one = 1,
        two = 2,
        three = 3,
        four = 4,
        five = 5
    }

    /// <summary>
    /// This enum defines the IED online status.
    /// </summary>
    public enum IEDStatus
    {
        /// <summary>
        /// Online is 0, so default(IEDStatus) is Online.
        /// </summary>
        Online = 0,
        Offline = 1
    }

    /// <summary>
    /// This enum defines the process status of testing.
    /// </summary>
    public enum ProcessStatus
    {
        /// <summary>
        /// NotStarted is 0 and so the default value.
        /// </summary>
        NotStarted = 0,
        Running = 1,
        Stopped = 2,
        Submitted = 3,
        Completed = 4,
        Interrupted = 5
    }
    /// <summary>
    /// This enum defines that trip logic considerring calculated value based on the
    /// test configuration.
    /// </summary>
    public enum TripLogicStatus
    {
        /// <summary>
        /// Enabled is 0, so an unset TripLogicStatus reads as Enabled.
        /// </summary>
        Enabled=0,
        Disabled=1
    }
    /// <summary>
    /// This enum defines the function status.
    /// </summary>
    public enum FunctionStatus
    {
        /// <summary>
        /// Numbering starts at 1, so default(FunctionStatus), which is 0, matches no named
        /// constant. NotConnected = 6 is the number MonitoringDisable.NotConnected shares.
        /// </summary>
        On = 1,
        Blocked = 2,
        Test = 3,
        TestBlocked = 4,
        Off = 5,
        NotConnected = 6
    }

    /// <summary>
    /// This enum defines ViewMode corresponding to MultiFunction API.
    /// </summary>
    public enum ViewMode
    {
        /// <summary>
        /// GetString looks only for GITLookUpName, so it returns string.Empty for every ViewMode
        /// constant. The MethodName text has to be read by reflection on the MethodName attribute.
        /// </summary>
        [MethodName("GetAbsoluteImpedance")]
        AbsoluteImpedance = 0,
        [MethodName("GetRealImpedance")]
        RealImpedance = 1,
        [MethodName("GetAbsolute(Z-Zref)")]
        AbsoluteZZref = 2,
        [MethodName("GetImaginaryImpedance")]
        ImaginaryImpedance =3,
        [MethodName("GetResistance")]
        Resistance = 4,
        [MethodName("GetCapacitance")]
        Capacitance = 5,
        [MethodName("GetFaultResistance")]
        FaultResistance =6,
        [MethodName("GetFaultConductance")]
        FaultConductance =7
    }
}

namespace DRAVEVIO.PCM.Tools.GIT.GITInterfaces
{
    /// <summary>
    /// This enum defines exception category.
    /// </summary>
    public enum GITConnPackCategory
    {
        /// <summary>
        /// Categories are numbered by position, so TypeDataFileNotFound is 0 and
        /// default(GITConnPackCategory) is TypeDataFileNotFound.
        /// </summary>
        TypeDataFileNotFound,
        GITLookUpNameNotFound,
        FunctionBlockGUIDNotFound,
        ParameterCaptionNotFound,
        SignalGUIDNotFound,
        /// <summary>
        /// None is 5, not 0. GITConnPackException initialises its category field to None, so
        /// exceptions built without a category report None rather than TypeDataFileNotFound.
        /// </summary>
        None 
    }
}

namespace DRAVEVIO.PCM.Tools.GIT.Enumerations
{
    /// <summary>
    /// To be used in calibration/commissioning reports
    /// </summary>
    [Serializable]
    public enum GITReportType
    {
        /// <summary>
        /// Numbered 0 to 2 by position, so default(GITReportType) is Calibration.
        /// </summary>
        Calibration,
        Commissioning,
        Installation 
    }
    /// <summary>
    /// Enum for ANSI/TOOL trip state
    /// </summary>
    public enum TripSignal
    {
        /// <summary>
        /// The constant has the same name as its enum, so it is written TripSignal.TripSignal. It
        /// is 0 and the default value; NotIssued is 1.
        /// </summary>
        TripSignal,
        NotIssued 
    }
    /// <summary>
    /// Enum for OCS on time, off time signals of a protection function block.
    /// </summary>
    public enum TimerFlag
    {
        /// <summary>
        /// Start is 0 and the default value; Stop is 1.
        /// </summary>
        Start,
        Stop 
    }
    /// <summary>
    /// Result of the test
    /// </summary>
    public enum TestResult
    {
        /// <summary>
        /// The constants are numbered 0 to 3, and default(TestResult) is NONE.
        /// </summary>
        NONE, 
        ALARM,
        TRIP, 
        /// <summary>
        /// ALARMANDTRIP is 3, which equals ALARM | TRIP (1 | 2). So combining the two values gives
        /// this constant, and its ToString is "ALARMANDTRIP".
        /// </summary>
        ALARMANDTRIP
    }

    /// <summary>
    /// Behaviour value reported for a function whose outputs are not connected; the same number
    /// as FunctionStatus.NotConnected, which the reader casts it to.
    /// </summary>
    public enum MonitoringDisable
    {
        NotConnected = 6
    }

    /// <summary>
    /// Reference impedance selected in the rotor function.
    /// </summary>
    public enum RefImpedanceNumber
    {
        /// <summary>
        /// DefaultImpedance = 0 takes the place that Undefined = 0 has in ReferenceImpedance.
        /// FirstImpedance and SecondImpedance have the same numbers as ReferenceImpedance.one and
        /// two.
        /// </summary>
        DefaultImpedance = 0,
        FirstImpedance = 1,
        SecondImpedance = 2
    }

}
