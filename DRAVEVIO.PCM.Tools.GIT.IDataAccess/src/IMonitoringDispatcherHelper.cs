using DRAVEVIO.PCM.DataTypes;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using System;

namespace DRAVEVIO.PCM.Tools.GIT.IDataAccess
{
    /// <summary>
    /// Defines the API's performing following tasks with MonitoringDispatcher
    /// 1) To perform monitoring READ analog signals
    /// 2) Also starts monitoring and stops it
    /// 3) Provides analogs signals and device status
    /// </summary>
    public interface IMonitoringDispatcherHelper : IDisposable
    {
        /// <summary>
        ///  Occurs when Online Monitoring Dispatcher is read to start monitoring
        /// </summary>
        event EventHandler MonitoringDispatcherReady;

        /// <summary>
        ///  Occurs when IED is disconnected
        /// </summary>
        event EventHandler IEDOffLine;

        /// <summary>
        /// IED Communication status
        /// </summary>
        bool IsIEDOnline { get; }

        /// <summary>
        /// Indicates whether Monitoring is ON or OFF
        /// </summary>
        bool IsMonitoring { get; }

        /// <summary>
        /// Indicates whether Online Moniotoring of a given 
        /// Generator Interconnection type is supported or not
        /// </summary>
        bool IsOnlineMonitoringSupported { get; }

        /// <summary>
        /// Indicates TripStatus
        /// </summary>
        bool Trip { get; }

        /// <summary>
        /// Indicates the polarity
        /// </summary>
        bool Error { get; }

        /// <summary>
        /// Gets the selected reference impedance
        /// Zref1 : 0, Zref2 : 1, Zref3 : 2, Zref4 : 3
        /// </summary>
        int SelectedRefImpedanceNo { get; }

        /// <summary>
        /// Indicates various Measuremnt Errors
        /// </summary>
        int ErrorStatus { get; }

        /// <summary>
        /// The measured apparent impedance at Ioperate
        /// </summary>
        ComplexNumber MeasuredImpedance { get; }

        /// <summary>
        /// The smoothed measured apparent impedance with moving average filter at Ioperate
        /// </summary>
        ComplexNumber MeasuredAvgImpedance { get; }

        /// <summary>
        /// Reference impedance(Zreft based on SelectRefImp )
        /// </summary>
        ComplexNumber MeasuredReferenceImpedance { get; }

        /// <summary>
        /// Measured deviation angle 
        /// deltaphi = angle(Zreft)-angle(Zapparent)
        /// </summary>
        double Deviation { get; }

        /// <summary>
        /// Amplitude of injected sinusoidal calc voltage
        /// </summary>
        double CalculatedVoltageAmp { get; }

        /// <summary>
        /// Injection frequency for voltage and current
        /// </summary>
        double CalculatedVoltageFrequency { get; }

        /// <summary>
        /// Amplitude of injected sinusoidal calc current
        /// </summary>
        double CalculatedCurrentAmp { get; }

        /// <summary>
        /// Injection frequency for voltage and current
        /// </summary>
        double CalculatedCurrentFrequency { get; }

        /// <summary>
        /// Peak-to-Peak voltage amplitude
        /// </summary>
        double PeakToPeakVoltageAmp { get; }

        /// <summary>
        /// Peak-to-Peak current amplitude
        /// </summary>
        double PeakToPeakCurrentAmp { get; }

        /// <summary>
        /// RMS voltage value at Imin
        /// </summary>
        double RmsVoltageAmp { get; }

        /// <summary>
        /// RMS current value at Imin
        /// </summary>
        double RmsCurrentAmp { get; }

        /// <summary>
        /// Measured behaviour (-1,0,+1 as unsigned 8 bit value : 255,0,1)
        /// </summary>
        int BehaviourParameterValue { get; }

        /// <summary>
        /// Timestamp of latest measurment sample on which above calculation is performed
        /// </summary>
        DateTime TimeStamp { get; }

        /// <summary>
        /// IgnoreTimeCheck is set which will ignore timestamp check for simulation.
        /// </summary>
        bool IgnoreTimeCheck { set; }

        /// <summary>
        /// Initialize the online monitoring dispatcher to read signals
        /// </summary>
        /// <param name="selectedNSO">PCM NSO</param>
        /// <param name="typeData">TypeData for the IED</param>
        void Initialize(IPCMNavigatorStructureObject selectedNSO, IGITTypeData typeData);

        /// <summary>
        /// Initialize the monitoring signals to read.
        /// </summary>
        void InitializeSignals();

        /// <summary>
        /// Starts Monitoring
        /// </summary>
        bool StartMonitoring();

        /// <summary>
        /// Stops Monitoring.
        /// </summary>
        void StopMonitoring();
    }
}
