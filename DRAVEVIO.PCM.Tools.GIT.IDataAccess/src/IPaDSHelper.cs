using DRAVEVIO.PCM.DataTypes;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.Data.ParameterDataServer;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using System;
using System.Collections.Generic;

namespace DRAVEVIO.PCM.Tools.GIT.IDataAccess
{
    /// <summary>
    /// Defines the API's performing following tasks with ParameterDispatcher
    /// 1) To perform operations on parameters in Functions.
    /// 2) Provides fine grained access to parameters
    /// </summary>
    public interface IPaDSHelper : IDisposable
    {
        /// <summary>
        /// Property Trip Block for TRIP
        /// </summary>
        bool TripBlock { get; set; }

        /// <summary>
        /// Maximum Limit RMS Voltage
        /// </summary>
        double MaxLimitRMSVoltage { get; }

        /// <summary>
        /// Maximum limit of RMS current for GI and GT function
        /// </summary>
        double MaxLimitRMSCurrent { get; }
        
        /// <summary>
        /// Dictionary of Reference Impedances
        /// </summary>
        Dictionary<ReferenceImpedance, ComplexNumber> ReferenceImpedances { get; }

        /// <summary>
        /// Multiplication Calibration coefficient used in initialization of GI,GT function.
        /// </summary>
        ComplexNumber MultiplicationCoefficient { get; }

        /// <summary>
        /// Default Multiplication Calibration coefficient
        /// </summary>
        ComplexNumber DefaultMultificationCoefficient { get; }
        
        /// <summary>
        /// Additive Calibration coefficient used in initialization of GI,GT function.
        /// </summary>
         ComplexNumber AdditiveCoefficient { get; }

        /// <summary>
        /// Default Additive Calibration coefficient
        /// </summary>
        ComplexNumber DefaultAdditiveCoefficient { get; }
      
        /// <summary>
        /// Provides a parameter object to perform operations on it.
        /// </summary>
        /// <param name="nativeName">native name of the parameter</param>
        /// <returns>Returns the IParameter object.</returns>
        IParameter this[string nativeName] { get; }
            
        /// <summary>
        /// No of parameters read
        /// </summary>
        int NoOfParameters { get; }

        /// <summary>
        /// Minimum limit of RMS voltage for GI and GT function
        /// </summary>
        double MinLimitRMSVoltage { get; }

        /// <summary>
        /// Minimum limit of RMS current for GI and GT function
        /// </summary>
        double MinLimitRMSCurrent { get; }

        /// <summary>
        /// Property RTrip and RAlarm
        /// </summary>
        double RTrip { get; }

        /// <summary>
        /// Default Value for RAlarm
        /// </summary>
        double RAlarm { get; }

        /// <summary>
        /// Inits the specified sel NSO.
        /// </summary>
        /// <param name="selectedNSO">PCM NSO</param>
        /// <param name="typeData">TypeData for the IED</param>
        void Initialize(IPCMNavigatorStructureObject selectedNSO, IGITTypeData typeData);

        /// <summary>
        /// Initialize the parameters defined in PAKDB
        /// </summary>
        void InitializeParameters();

        /// <summary>
        /// Initialize the parameters defined in PAKDB after the default is set
        /// </summary>
        void InitializeParametersAfterReset();

        /// <summary>
        /// Gets all the parameters of instance
        /// </summary>
        /// <returns>Returns an array of IParameter objects</returns>
        IParameter[] GetParameters();

        /// <summary>
        /// Gets the setting parameters of all settings.
        /// As a part of idaparameter setup , all parameters written to IED are used,
        /// irrespective of if they are setting parameters or not 
        /// to support recompilation and present actual device configuration status.
        /// </summary>
        /// <returns>Returns an array of setting IParameter objects</returns>
        IParameter[] GetSettingParameters();

        /// <summary>
        /// Gets the setting parameters of active setting group.
        /// </summary>
        /// <returns>Returns an array of setting IParameter objects</returns>
        IParameter[] GetActiveSettingParameters();

        /// <summary>
        /// Returns the edited parameters
        /// </summary>
        /// <param name="parameter">IParameter object</param>
        /// <returns>Returns an IParameter object</returns>
        IEditedParameter GetEditedParameter(IParameter parameter);

        /// <summary>
        /// Set the values of Multiplication and additive calibration factors
        /// </summary>
        /// <param name="multiplicationCoefficient">Multiplication Factor</param>
        /// <param name="additiveCoefficient">Additive Factor</param>
        void SetCalibrationFactors(ComplexNumber multiplicationCoefficient, ComplexNumber additiveCoefficient);

        /// <summary>
        /// Set frequency for GT function
        /// </summary>
        /// <param name="frequency">Injected Freqency</param>
        void SetInjectedFrequency(double frequency);

        /// <summary>
        /// Setting R and X values of ReferenceImpedances
        /// </summary>
        /// <param name="referenceImpedanceName">reference impedance</param>
        /// <param name="referenceResistance">Zreft.r</param>
        /// <param name="referenceReactance">Zreft.x</param>
        void SetRefRAndRefX(ReferenceImpedance referenceImpedanceName, double referenceResistance, double referenceReactance);

        /// <summary>
        /// Method to the get Maximum Limit Reference Resistance
        /// <param name="referenceImpedanceName">referenceImpedanceName</param>
        /// </summary>
        /// <returns>reference resistance</returns>
        double GetRefRMaxLimit(ReferenceImpedance referenceImpedanceName);

        /// <summary>
        /// Method to the get Minimum Limit Reference Resistance
        /// <param name="referenceImpedanceName">referenceImpedanceName</param>
        /// </summary>
        /// <returns>reference resistance</returns>
        double GetRefRMinLimit(ReferenceImpedance referenceImpedanceName);

        /// <summary>
        /// Method to the get Maximum Limit Reference Reactance
        /// <param name="referenceImpedanceName">referenceImpedanceName</param>
        /// </summary>
        /// <returns>reference reactance</returns>
        double GetRefXMaxLimit(ReferenceImpedance referenceImpedanceName);

        /// <summary>
        /// Method to the get Minimum Limit Reference Reactance
        /// <param name="referenceImpedanceName">referenceImpedanceName</param>
        /// </summary>
        /// <returns>reference reactance</returns>
        double GetRefXMinLimit(ReferenceImpedance referenceImpedanceName);

        /// <summary>
        /// Method to the get Minimum Frequency Injection
        /// </summary>
        /// <returns> Minimum Frequency</returns>
        double GetFrequencyMinLimit();

        /// <summary>
        /// Method to the get Maximum Frequency Injection
        /// </summary>
        /// <returns> Maximum Frequency</returns>
        double GetFrequencyMaxLimit();

        /// <summary>
        /// Multiplication Maximum Limit Calibration coefficient 
        /// </summary>
        ComplexNumber MaxLimitMultiplicationFactor { get; }
        /// <summary>
        /// Multiplication Minimum Limit Calibration coefficient 
        /// </summary>
        ComplexNumber MinLimitMultiplicationFactor { get; }
        /// <summary>
        /// Additive Maximum Limit Calibration coefficient 
        /// </summary>
        ComplexNumber MaxLimitAdditionFactor { get; }
        /// <summary>
        /// Additive Minimum Limit Calibration coefficient 
        /// </summary>
        ComplexNumber MinLimitAdditionFactor { get; }

    }
}
