using System;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.Tools.GIT.GITInterfaces;

namespace DRAVEVIO.PCM.Tools.GIT.IDataAccess
{
    /// <summary>
    /// Supplies identifiers for the stator and rotor signals and parameters of the selected device.
    /// The factory initializes it first, because the other helpers depend on it.
    /// </summary>
    public interface IGITTypeData:IDisposable
    {
        /// <summary>
        /// The factory passes the selected device node here before any identifier is read.
        /// </summary>
        void Initialize(IPCMNavigatorStructureObject nso);

        Guid RefImpedanceSelectionOutputStator { get; }

        Guid RefImpedanceRealPartStator { get; }

        Guid RefImpedanceImaginaryPartStator { get; }

        Guid TripStator { get; }

        Guid AlarmStator { get; }

        Guid ErrorStator { get; }

        Guid ErrorStausStator { get; }

        Guid ImpedanceRealStator { get; }

        Guid ImpedaceImaginaryStator { get; }

        Guid AverageImpedanceRealStator { get; }

        Guid AverageImpedaceImaginaryStator { get; }

        Guid StdDeviationImpedanceStator { get; }

        Guid CalcVoltageAmplitudeStator { get; }

        Guid CalcVoltageAngleStator { get; }

        Guid CalcVoltageFreqStator { get; }

        Guid CalcCurrentAmplitudeStator { get; }

        Guid CalcCurrentAngleStator { get; }

        Guid CalcCurrentFreqStator { get; }

        Guid PeakToPeakVoltageAmplitudeStator { get; }

        Guid RmsVoltageStator { get; }

        Guid PeakToPeakCurrentAmplitudeStator { get; }

        Guid RmsCurrentStator { get; }

        Guid RefImpedanceSelectionOutputRotor { get; }

        Guid RefImpedanceRealPartRotor { get; }

        Guid RefImpedanceImaginaryPartRotor { get; }

        Guid TripRotor { get; }

        Guid AlarmRotor { get; }

        Guid ErrorRotor { get; }

        Guid ErrorStausRotor { get; }

        Guid ImpedanceRealRotor { get; }

        Guid ImpedaceImaginaryRotor { get; }

        Guid AverageImpedanceRealRotor { get; }

        Guid AverageImpedaceImaginaryRotor { get; }

        Guid StdDeviationImpedanceRotor { get; }

        Guid CalcVoltageAmplitudeRotor { get; }

        Guid CalcVoltageAngleRotor { get; }

        Guid CalcVoltageFreqRotor { get; }

        Guid CalcCurrentAmplitudeRotor { get; }

        Guid CalcCurrentAngleRotor { get; }

        Guid CalcCurrentFreqRotor { get; }

        Guid PeakToPeakVoltageAmplitudeRotor { get; }

        Guid RmsVoltageRotor { get; }

        Guid PeakToPeakCurrentAmplitudeRotor { get; }

        Guid RmsCurrentRotor { get; }

        Guid BehaviourParameterStator { get; }

        Guid BehaviourParameterRotor { get; }

        Guid ToolBlockTripStator { get; }

        Guid MaxLimitRMSVoltageStator { get; }

        Guid MaxLimitRMSCurrentStator { get; }

        Guid MinLimitRMSVoltageStator { get; }

        Guid MinLimitRMSCurrentStator { get; }

        Guid ToolBlockTripRotor { get; }

        Guid MaxLimitRMSVoltageRotor { get; }

        Guid MaxLimitRMSCurrentRotor { get; }

        Guid MinLimitRMSVoltageRotor { get; }

        Guid MinLimitRMSCurrentRotor { get; }

        /// <summary>
        /// The stator and rotor identifiers form matching pairs. The stator side has five reference
        /// impedances, while the rotor side declares two.
        /// </summary>
        Guid MultConstRealStator { get; }
        
        Guid MultConstImaginaryStator { get; }
        
        Guid AddConstRealStator { get; }
        
        Guid AddConstImaginaryStator { get; }
        
        Guid FirstRefImpedanceResistanceStator { get; }
        
        Guid FirstRefImpedanceReactanceStator { get; }
        
        Guid SecondRefImpedanceResistanceStator { get; }
        
        Guid SecondRefImpedanceReactanceStator { get; }
        
        Guid ThirdRefImpedanceResistanceStator { get; }
        
        Guid ThirdRefImpedanceReactanceStator { get; }
        
        Guid FourthRefImpedanceResistanceStator { get; }
        
        Guid FourthRefImpedanceReactanceStator { get; }
        
        Guid FifthRefImpedanceResistanceStator { get; }

        Guid FifthRefImpedanceReactanceStator { get; }

        /// <summary>
        /// STAT_INJ_FREQ (2048)
        /// </summary>
        Guid InjectedFrequencyStator { get; }

        /// <summary>
        /// (1023) STAT_REG_C_TRP
        /// A regular condition TRIP is input to this signal.
        /// The PTT configures the TRP level.
        /// The SUBSTATION LEVEL indicates when this input signal is true.
        /// </summary>
        Guid RTripStator { get; }

        /// <summary>
        /// REG_C_ALM (1021)
        /// A regular condition ALARM is input to this signal.
        /// The PTT configures the ALM level.
        /// The SUBSTATION LEVEL indicates when this input signal is true.
        /// </summary>
        Guid RAlarmStator { get; }

        /// <summary>
        /// ROT_MULT (3042)
        /// The real part of the measured Rotor impedance is multiplied by this signal before output
        /// from the function. The default value is unity.
        /// </summary>
        Guid MultConstRealRotor { get; }

        /// <summary>
        /// ROT_MULT (3042)
        /// The imaginary part of the measured Rotor impedance is multiplied by this signal before
        /// output from the function. The default value is unity.
        /// </summary>
        Guid MultConstImaginaryRotor { get; }

        /// <summary>
        /// ROT_ADD (3043)
        /// 5
        /// The real part of this signal is added to the real part of the measured Rotor impedance
        /// before output from this function.
        /// The default value is zero.
        /// </summary>
        Guid AddConstRealRotor { get; }

        /// <summary>
        /// ROT_ADD (3043)
        /// 5
        /// The imaginary part of this signal is added to the imaginary part of the measured
        /// Rotor impedance before output from the function.
        /// The default value is zero.
        /// </summary>
        Guid AddConstImaginaryRotor { get; }

        /// <summary>
        /// Rotor Reference_Impedance1 Resistance
        /// </summary>
        Guid FirstRefImpedanceResistanceRotor { get; }

        /// <summary>
        /// Rotor Reference_Impedance1 Reactance
        /// </summary>
        Guid FirstRefImpedanceReactanceRotor { get; }

        /// <summary>
        /// Rotor Reference_Impedance2 Resistance
        /// </summary>
        Guid SecondRefImpedanceResistanceRotor { get; }

        /// <summary>
        /// Rotor Reference_Impedance2 Reactance
        /// </summary>
        Guid SecondRefImpedanceReactanceRotor { get; }

        /// <summary>
        /// ROT_INJ_FREQ (3049)
        /// A signal which defines the injected component of the signal in Hz.
        /// The actual injected component will not be identical to the requested frequency due
        /// to the signal generation and processing functions.
        /// </summary>
        Guid InjectedFrequencyRotor { get; }

        /// <summary>
        /// (2074) ROT_REG_C_TRP
        /// A regular condition TRIP is input to this signal.
        /// The PTT configures the TRP level.
        /// The SUBSTATION LEVEL indicates when this input signal is true.
        /// </summary>
        Guid RTripRotor { get; }

        /// <summary>
        /// (2072]) ROT_REG_C_ALM
        /// A regular condition ALARM is input to this signal.
        /// The PTT configures the ALM level.
        /// The SUBSTATION LEVEL indicates when this input signal is true.
        /// </summary>
        Guid RAlarmRotor { get; }

        /// <summary>
        /// Type identifiers of the two protection functions, kept separate from the per-signal
        /// identifiers above.
        /// </summary>
        Guid StatorProtectionFunctionTypeId { get; }

        Guid RotorProtectionFunctionTypeId { get; }

        /// <summary>
        /// GIT Type Data Provider
        /// </summary>
        IGITTypeDataProvider GitTypeDataProvider { get; }
    }
}
