using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DRAVEVIO.PCM.DataTypes;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.Tools.GIT.DataAccess;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;

namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    /// <summary>
    /// Writes one tab-separated line per new facade reading to an appended log file, on a WinForms
    /// timer, until the user-given period (in hours) has been used up by interval steps.
    /// </summary>
    public class MonitoringDataLogger : IDisposable
    {
        /// <summary>
        /// Timer declaration for data logging. 
        /// </summary>
        private Timer timer;
        /// <summary>
        /// Log period, logging time left and log interval in seconds.
        /// </summary>
        private double logPeriod, loggingTimeLeft, logInterval;
        /// <summary>
        /// Holds WhichFunctionBlock
        /// </summary>
        private FunctionBlock monitoringFunction;
        /// <summary>
        /// Holds current data logging process status.
        /// </summary>
        private ProcessStatus dataLoggingProcessStatus;

        /// <summary>
        /// Gets or sets the data logging process status.
        /// </summary>
        public ProcessStatus DataLoggingProcessStatus
        {
            get { return dataLoggingProcessStatus; }
            set { dataLoggingProcessStatus = value; }
        }
        /// <summary>
        /// Holds the chart plotting status for the function block
        /// </summary>
        private ProcessStatus plottingOnChartStatus;
        /// <summary>
        /// Timestamp.
        /// </summary>
        private DateTime timeStamp = new DateTime();
        /// <summary>
        /// Monitoring Data Facade reference.
        /// </summary>
        private MonitoringFacade monitoringFacade;
        private ParameterFacade parameterFacade;
        /// <summary>
        /// Data Reading
        /// </summary>
        private Reading reading;
        /// <summary>
        /// Writer for the log file.
        /// </summary>
        private StreamWriter writer;
        /// <summary>
        /// File path for the log file.
        /// </summary>
        private string logFilePath = string.Empty;

        private FileStream stream;

        /// <summary>
        /// Event sent out to execute the transition to stopping state.
        /// </summary>
        public event EventHandler logPeriodOver;

        /// <summary>
        /// True only while this logger's function block is the stator function and logging is
        /// running.
        /// </summary>
        public bool IsStatorLogging
        {
            get { return isStatorLogging; }
        }

        /// <summary>
        /// True while logging runs for any function block other than the stator function.
        /// </summary>
        public bool IsRotorLogging
        {
            get { return isRotorLogging; }
        }

        //members for checking the dispose state.
        protected bool disposed = false;
        bool isStatorLogging;
        bool isRotorLogging;

        /// <summary>
        /// Constructor for the impedance monitoring logic.
        /// </summary>
        /// <param name="selectedNSO">NavigatorStructreObject, used for communication with StructureHandlingServices
        /// class in the MonitoringFacade to get and set the structureBase.</param>
        public MonitoringDataLogger(IPCMNavigatorStructureObject selectedNSO, FunctionBlock monitoringFunction)
        {
            this.monitoringFunction = monitoringFunction;
            monitoringFacade = MonitoringFacade.GetMonitoringFacade(selectedNSO);
            parameterFacade = ParameterFacade.GetParameterFacade(selectedNSO);
            timer = new Timer();
        }

        /// <summary>
        /// Starts the data logging process.
        /// </summary>
        /// <param name="logFilePath">File path for the log file.</param>
        /// <param name="logPeriod">The log period entered by the user.</param>
        /// <param name="logInterval">The log interval entered by the user.</param>
        public void StartLogging(string logFilePath, string logPeriod, string logInterval, string selectedFunctionName)
        {
            this.logFilePath = logFilePath;
            // The period is entered in hours and kept in seconds, so "1.5" becomes 5400. Parsing
            // uses the current culture, so the decimal separator must match the user's locale.
            this.logPeriod = Convert.ToDouble(logPeriod.Trim(), CultureInfo.CurrentCulture.NumberFormat) * 3600;
            loggingTimeLeft = this.logPeriod;
            this.logInterval = Convert.ToDouble(logInterval.Trim(), CultureInfo.CurrentCulture.NumberFormat);

            // If the path fails validation the method returns with no file, no timer and an
            // unchanged status, and the caller gets no error.
            bool canWrite = PathValidator.ValidateFilePath(logFilePath);
            if (!canWrite)
            {
                return;
            }

            // Append mode keeps earlier sessions in the same file; each new session begins with a
            // blank line, the function name and a header row.
            stream = new FileStream(logFilePath, FileMode.Append, FileAccess.Write);
            writer = new StreamWriter(stream);
            //Moving to End of File            
            writer.BaseStream.Seek(0, SeekOrigin.End);
            writer.WriteLine();
            StringBuilder selectedFuntionName = new StringBuilder();
            selectedFuntionName.Append(selectedFunctionName);
            writer.WriteLine(selectedFuntionName);
            writer.WriteLine();

            StringBuilder logHeader = new StringBuilder();
            logHeader.Append(Dyn_Resources.TIMESTAMP_TEXT + "\t");
            logHeader.Append(Dyn_Resources.MEASURED_IMP_REAL_TEXT_OHM + "\t");
            logHeader.Append(Dyn_Resources.MEAS_IMP_IMAGINARY_TEXT_OHM + "\t");
            logHeader.Append(Dyn_Resources.MEAS_AVG_IMP_REAL_TEXT_OHM + "\t");
            logHeader.Append(Dyn_Resources.MEAS_AVG_IMP_IMAGINARY_TEXT_OHM + "\t");
            logHeader.Append(Dyn_Resources.DEVIATION_TEXT_OHM + "\t");
            logHeader.Append(Dyn_Resources.MEAS_IMP_SELECTION_TEXT + "\t");
            logHeader.Append(Dyn_Resources.REF_IMP_REAL_VALUE_TEXT + "\t");
            logHeader.Append(Dyn_Resources.REF_IMP_IMAGINARY_VALUE_TEXT + "\t");
            logHeader.Append(Dyn_Resources.ERR_CODE + "\t");
            logHeader.Append(Dyn_Resources.FUNC_STATUS + "\t");
            logHeader.Append(Dyn_Resources.INJ_CURR + "\t");
            logHeader.Append(Dyn_Resources.INJ_VOLT + "\t");
            logHeader.Append(Dyn_Resources.RMS_VOLTAGE + "\t");
            // The header ends with "\r\n" and is written with WriteLine, which leaves an empty
            // line between the header and the first data row.
            logHeader.Append(Dyn_Resources.RMS_CURRENT + "\r\n");
            writer.WriteLine(logHeader);

            // Monitoring is started here only when the chart is not already plotting, so the chart
            // and the logger do not both start the same acquisition.
            if ((plottingOnChartStatus == ProcessStatus.NotStarted) || (plottingOnChartStatus == ProcessStatus.Stopped))
            {
                monitoringFacade.BeginSession(monitoringFunction);
                monitoringFacade.StartMonitoring();
                monitoringFacade.EndSession(monitoringFunction);
            }

            // The handler is attached on every call without being removed in StopLogging, so after
            // repeated starts one tick runs timer_Tick several times and writes duplicate rows.
            timer.Tick += new EventHandler(timer_Tick);
            double timer_Value;
            // The interval is parsed with the current culture, as for the bookkeeping above, so
            // fractional seconds ("0.5" in English) give 500 ms; the fallback appends "000" and
            // requires a whole number.
            if (double.TryParse(logInterval, NumberStyles.Float, CultureInfo.CurrentCulture, out timer_Value))
            {
                timer.Interval = (int)(timer_Value * 1000);
            }
            else
            {
                timer.Interval = Convert.ToInt32(logInterval.Trim() + "000", CultureInfo.CurrentCulture.NumberFormat);
            }
            
            timeStamp = DateTime.Now;
            timer.Start();
            dataLoggingProcessStatus = ProcessStatus.Running;
            if (monitoringFunction == FunctionBlock.Stator)
            {
                isStatorLogging = true;
            }
            else
            {
                isRotorLogging = true;
            }
        }

        /// <summary>
        /// Stops the data logging process.
        /// </summary>
        public void StopLogging()
        {
            if ((plottingOnChartStatus == ProcessStatus.NotStarted)
                || (plottingOnChartStatus == ProcessStatus.Stopped))
            {
                monitoringFacade.BeginSession(monitoringFunction);
                monitoringFacade.StopMonitoring();
                monitoringFacade.EndSession(monitoringFunction);
            }

            timer.Stop();
            CloseLogFile();
            dataLoggingProcessStatus = ProcessStatus.Stopped;
            if(monitoringFunction == FunctionBlock.Stator)
            {
                isStatorLogging = false;
            }
            else
            {
                isRotorLogging = false;
            }
        }

        /// <summary>
        /// Logs process data each time the timer ticks.
        /// </summary>
        /// <param name="sender">The timer.</param>
        /// <param name="e">The event arguments.</param>
        private void timer_Tick(object sender, EventArgs e)
        {
            // Ticks go on after the period ends, and each one raises logPeriodOver again until a
            // handler stops the timer.
            if (IsLogPeriodLeft(logPeriod))
            {
                monitoringFacade.BeginSession(monitoringFunction);
                parameterFacade.BeginSession(monitoringFunction);
                
                // A tick with no newer facade reading writes nothing and does not use up logging
                // time, so the period counts logged rows rather than wall-clock time.
                if (DateTime.Compare(monitoringFacade.ValuesTimeStamp, timeStamp) <= 0)
                {
                    monitoringFacade.EndSession(monitoringFunction);
                    parameterFacade.EndSession(monitoringFunction);
                    return;
                }
                
                // Time left is reduced by one interval for each written row. With a 1 h period and
                // a 10 s interval, 361 rows are written (3600 down to 0 inclusive) before time
                // left goes negative.
                UpdateLogPeriod();
                timeStamp = monitoringFacade.ValuesTimeStamp;
                //Get the latest reading from the
                //StructureHandlingServices
                reading = monitoringFacade.GetReading();
                
                StringBuilder logInfo = new StringBuilder();
                logInfo.Append(reading.TimeStamp.ToString(CultureInfo.CurrentCulture.DateTimeFormat) + "\t");
                logInfo.Append(reading.MeasuredImpedance.Real.ToString() + "\t");
                logInfo.Append(reading.MeasuredImpedance.Imaginary.ToString() + "\t");
                logInfo.Append(reading.AvgImpedance.Real.ToString() + "\t");
                logInfo.Append(reading.AvgImpedance.Imaginary.ToString() + "\t");
                logInfo.Append(reading.Deviation.ToString(CultureInfo.CurrentCulture.NumberFormat) + "\t");
                //Reference impedance     
                if (monitoringFacade.ReferenceImpedanceSelection != ReferenceImpedance.Undefined)
                {
                    if (monitoringFacade.ReferenceImpedanceSelection == ReferenceImpedance.one)
                    {
                        logInfo.Append(Dyn_Resources.REF_IMP_TEXT_1 + "\t");
                    }
                    else if (monitoringFacade.ReferenceImpedanceSelection == ReferenceImpedance.two)
                    {
                        logInfo.Append(Dyn_Resources.REF_IMP_TEXT_2 + "\t");
                    }
                    else if (monitoringFacade.ReferenceImpedanceSelection == ReferenceImpedance.three)
                    {
                        logInfo.Append(Dyn_Resources.REF_IMP_TEXT_3 + "\t");
                    }
                    else if (monitoringFacade.ReferenceImpedanceSelection == ReferenceImpedance.four)
                    {
                        logInfo.Append(Dyn_Resources.REF_IMP_TEXT_4 + "\t");
                    }
                    else
                    {
                        logInfo.Append(Dyn_Resources.REF_IMP_TEXT_5 + "\t");
                    }
                    logInfo.Append(monitoringFacade.MeasuredReferenceImpedance.Real.ToString() + "\t");
                    logInfo.Append(monitoringFacade.MeasuredReferenceImpedance.Imaginary.ToString() + "\t");
                }
                else
                {
                    // An Undefined selection still writes the reference real and imaginary
                    // columns, so every row keeps the same column count as the header.
                    logInfo.Append(Dyn_Resources.REF_IMP_INVALID + "\t");
                    logInfo.Append(monitoringFacade.MeasuredReferenceImpedance.Real.ToString() + "\t");
                    logInfo.Append(monitoringFacade.MeasuredReferenceImpedance.Imaginary.ToString() + "\t");
                }
                logInfo.Append(monitoringFacade.ErrorInt.ToString() + "\t");
                // Line breaks inside the error text are turned into commas so each reading stays
                // on one physical log line.
                string modifiedErrorString = monitoringFacade.ErrorString.Replace(Environment.NewLine, ",");
                logInfo.Append(modifiedErrorString + "\t");
                logInfo.Append(monitoringFacade.CalcAmpCurr.ToString() + "\t");
                logInfo.Append(monitoringFacade.CalcAmpVolt.ToString() + "\t");
                logInfo.Append(monitoringFacade.RmsVoltage.ToString() + "\t");
                logInfo.Append(monitoringFacade.RmsCurrent.ToString());
                // Both sessions stay open while the row is built because every facade property
                // above is read inside them; they are closed in the reverse order of opening.
                parameterFacade.EndSession(monitoringFunction);
                monitoringFacade.EndSession(monitoringFunction);

                WriteLogInfoToLogFile(logInfo);
                
            }
            else //Log Period is over, stop data logging operation.
            {
                if (logPeriodOver != null)
                {
                    logPeriodOver(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Method used for setting the plotting graph state
        /// </summary>
        /// <param name="plottingOnChartStatus">plotting graph state</param>
        public void SetPlottingStatus(ProcessStatus plottingOnChartStatus)
        {
            this.plottingOnChartStatus = plottingOnChartStatus;
        }

        /// <summary>
        /// Writes log info to a log file.
        /// </summary>
        /// <param name="logInfo">String that holds the log info.</param>
        private void WriteLogInfoToLogFile(StringBuilder logInfo)
        {
            if (writer != null)
            {
                writer.WriteLine(logInfo);
                // Flushing after every row means data written so far survives a crash or a forced
                // close.
                writer.Flush();
            }
        }

        /// <summary>
        /// Closes the log file writer.
        /// </summary>
        private void CloseLogFile()
        {
            if (writer != null)
            {
                writer.Close();
            }
        }

        /// <summary>
        /// Indicates whether log period is left.
        /// </summary>
        /// <param name="logPeriod">Log period.</param>
        /// <returns>True if log is left, else false.</returns>
        private bool IsLogPeriodLeft(double logPeriod)
        {
            // Logging continues while time left is between 0 and the full period inclusive; the
            // upper bound also fails if logPeriod itself is negative.
            return ((logPeriod >= loggingTimeLeft) && (loggingTimeLeft >= 0));
        }

        /// <summary>
        /// Updates the left log period with the log interval.
        /// </summary>
        private void UpdateLogPeriod()
        {
            loggingTimeLeft = loggingTimeLeft - logInterval;
        }

        #region IDisposable Methods

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The finalizer passes false, so managed members are never touched during finalization.
        /// </summary>
        ~MonitoringDataLogger()
        {
            Dispose(false);
        }

        #endregion   

        protected virtual void Dispose(bool disposeManagedResources)
        {
            if (!disposed)
            {
                if (disposeManagedResources)
                {
                    if (writer != null)
                    {
                        // Disposing the writer also closes the underlying stream it wraps;
                        // disposing stream afterwards covers the case where the writer was never
                        // created.
                        writer.Dispose();
                    }
                    if(timer!=null)
                    {
                        timer.Dispose();
                    }

                    if (stream != null)
                    {
                        stream.Dispose();
                    }                    
                }
                disposed = true;
            }
        }
    }
}
