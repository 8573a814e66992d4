/*
 * Feeds the calibration chart with a floating average of the measured impedance and a band one
 * standard deviation above and below it. The constructor builds the three chart series and fetches
 * the monitoring, parameter, function-selection and calibration-checker objects for the selected
 * navigator object. StartTimer with TimerFlag.Start reads the present K1 and K2 once, resets the
 * counters and starts a Windows Forms timer. Each tick then pulls a new reading, passes it with
 * the running average to the checker, stores it and, once the initial window is past, adds a point
 * to each series. PlotForReport replays the stored readings through the same checker with the
 * factors it is given.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using Syncfusion.Windows.Forms.Chart;
using Syncfusion.Drawing;

using DRAVEVIO.PCM.Tools.GIT.Controls;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.DataTypes;

namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    public class CalibrationChartDataProvider : IChartDataProvider
    {
        #region Events

        // Fires on top of 3 hours signifying that after this time the graph can no longer be plotted.
        // The screen will then presents a message dialog saying that reached the maximum time for plotting the graph.
        public event EventHandler GraphUpdatePeriodOver;
        public event EventHandler<ChartDataProviderTimerTickEventArgs> chartDataProviderTimerTick;
        public event EventHandler ViewModeChanged;

        #endregion

        #region Private Members

        /// <summary>
        /// Solid blue line for the modulus of the floating average; avgPVeProvider and
        /// avgNVeProvider carry that value plus and minus the standard deviation, drawn as thin red
        /// dashed lines.
        /// </summary>
        ChartSeries impedanceSeriesProvider;
        ChartSeries avgPVeProvider;
        ChartSeries avgNVeProvider;
        /// <summary>
        /// Fixed order: average, upper band, lower band. SeriesCollection exposes this list
        /// read-only.
        /// </summary>
        List<ChartSeries> serieses = new List<ChartSeries>();
        ReadOnlyCollection<ChartSeries> readOnlySerieses;
        /// <summary>
        /// A Windows Forms timer, so timer_Tick runs on the thread that runs the form's message
        /// loop.
        /// </summary>
        private Timer timer = new Timer();
        /// <summary>
        /// Modulus of each floating average; filled only by PlotForReport, never by live ticks.
        /// </summary>
        List<double> readings = new List<double>();

        /// <summary>
        /// The collection passed to the constructor: timer_Tick appends each new reading to it, and
        /// PlotForReport replays it.
        /// </summary>
        ReadingCollection impCollectionCalibrating;
        MonitoringFacade monitoringFacade;
        ParameterFacade parameterFacade;
        /// <summary>
        /// K1 and K2 are read once at TimerFlag.Start and used for every live tick of that run.
        /// </summary>
        ComplexNumber presentAdditionFactor;
        ComplexNumber presentMultiplicationFactor;
        FunctionSelection functionSelection;
        CalibrationChecker checker;
        List<double> calcAmpVoltList;
        List<double> calcAmpCurrList;
        /// <summary>
        /// Seconds counted so far: set to one update period at Start and raised by one period on
        /// every tick, including ticks that find no new reading.
        /// </summary>
        int maxUpdatePeriod;
        /// <summary>
        /// timer_Tick compares maxUpdatePeriod against this value in seconds.
        /// </summary>
        const int MAX_GRAPH_UPDATE_PERIOD_IN_SEC = 10800;
        /// <summary>
        /// readingNumber is the 1-based count of readings fed to the checker. It is passed on each
        /// call and gates plotting until the initial window is over.
        /// </summary>
        int readingNumber;
        /// <summary>
        /// X coordinate of the next chart point; it is reset and incremented together with
        /// readingNumber, so both always hold the same count.
        /// </summary>
        double xPoint;
        /// <summary>
        /// Standard deviation from the checker's last call, returned through its out parameter; the
        /// band is drawn at the average modulus plus and minus this value.
        /// </summary>
        double sD;
        /// <summary>
        /// Running average fed back into each checker call; reset to 0 + 0i before a live run or a
        /// replay.
        /// </summary>
        ComplexNumber floatingAverage;
        /// <summary>
        /// Time stamp of the last reading taken. It starts at construction time, so only monitoring
        /// values stamped later than that are read.
        /// </summary>
        private DateTime timeStamp;

        #endregion

        #region Constructor

        /// <summary>
        /// Only builds the series and fetches the shared objects; nothing is read or plotted until
        /// StartTimer or PlotForReport is called.
        /// </summary>
        public CalibrationChartDataProvider(ReadingCollection impCollectionCalibrating, IPCMNavigatorStructureObject selectedNSO)
        {
            impedanceSeriesProvider = new ChartSeries();
            impedanceSeriesProvider.Name = Dyn_Resources.CALIBRATION_CHARTDATAPROVIDER_NAME;
            impedanceSeriesProvider.Text = Dyn_Resources.CALIBRATION_CHARTDATAPROVIDER_TEXT;
            impedanceSeriesProvider.Type = ChartSeriesType.Line;
            impedanceSeriesProvider.Style.DisplayShadow = false;
            impedanceSeriesProvider.Style.DisplayText = false;
            impedanceSeriesProvider.Style.Interior = new BrushInfo(Color.Blue);
            impedanceSeriesProvider.Style.Border.Width = 2.0f;

            avgPVeProvider = new ChartSeries();
            avgPVeProvider.Name = Dyn_Resources.COMMSSIONING_CHARTDATAPROVIDER_SERIES_TEXT_3;
            avgPVeProvider.Style.Interior = new BrushInfo(Color.Red);
            avgPVeProvider.Style.Border.Width = 1.0f;
            avgPVeProvider.Style.GdipPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
            avgPVeProvider.Style.GdipPen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            avgPVeProvider.Style.GdipPen.DashPattern = new float[] { 12.0F, 5.0F, 2.0F, 5.0F };

            avgNVeProvider = new ChartSeries();
            avgNVeProvider.Name = Dyn_Resources.COMMSSIONING_CHARTDATAPROVIDER_SERIES_TEXT_4;
            avgNVeProvider.Style.Interior = new BrushInfo(Color.Red);
            avgNVeProvider.Style.Border.Width = 1.0f;
            avgNVeProvider.Style.GdipPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
            avgNVeProvider.Style.GdipPen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            avgNVeProvider.Style.GdipPen.DashPattern = new float[] { 12.0F, 5.0F, 2.0F, 5.0F };

            serieses.Add(impedanceSeriesProvider);
            serieses.Add(avgPVeProvider);
            serieses.Add(avgNVeProvider);

            monitoringFacade = MonitoringFacade.GetMonitoringFacade(selectedNSO);
            parameterFacade = ParameterFacade.GetParameterFacade(selectedNSO);
            functionSelection = FunctionSelection.GetFunctionSelection(selectedNSO);

            checker = CalibrationChecker.GetCalibrationChecker(selectedNSO);

            this.impCollectionCalibrating = impCollectionCalibrating;
            calcAmpCurrList = new List<double>();
            calcAmpVoltList = new List<double>();
            timeStamp = DateTime.Now;
            // Subscribed once here, so StartTimer can start and stop the same timer repeatedly
            // without adding more handlers.
            timer.Tick += new EventHandler(timer_Tick);


        }

        /// <summary>
        /// Replots the charts from scratch using the stored readings and the given scale factors K1 and K2.
        /// </summary>
        /// <param name="multiplicationFactorAtCalibrationTime">Present Scale Factor K1 of the system</param>
        /// <param name="additionFactorAtCalibrationTime">Present Scale Factor K2 of the system</param>
        public void PlotForReport(ComplexNumber multiplicationFactorAtCalibrationTime, ComplexNumber additionFactorAtCalibrationTime)
        {
            // xPoint, readingNumber, the checker state and the average are reset so the replay
            // starts from the same state a live run starts from.
            xPoint = 0.0;
            readingNumber = 0;
            checker.InitializeValues();

            floatingAverage = new ComplexNumber(0f, 0f);
            // readings is emptied so it ends with exactly one modulus per stored reading,
            // including the readings inside the initial window.
            readings.Clear();
            foreach (Reading rdgSet in impCollectionCalibrating)
            {
                xPoint++;
                readingNumber++;
                // Each call takes the previous average and returns the next one, with
                // readingNumber giving the 1-based position. The factors are the ones passed in,
                // not those read at Start.
                floatingAverage = checker.CalculateFloatingAvgAndStandardDeviation(rdgSet, readingNumber, floatingAverage, out sD,
                    multiplicationFactorAtCalibrationTime, additionFactorAtCalibrationTime);

                double floatingAvgModulusValue = floatingAverage.GetModulus();
                readings.Add(floatingAvgModulusValue);

                // Readings inside the initial window update the average but draw no point. For a
                // window of W readings, the first point appears at x = W + 1.
                if (readingNumber > (int)Constants.Calibration.Criteria_InitialCalcWindow)
                {
                    // Values are rounded to 12 decimal places before they are plotted.
                    impedanceSeriesProvider.Points.Add(new ChartPoint(xPoint, System.Math.Round(floatingAvgModulusValue, 12)));
                    avgPVeProvider.Points.Add(new ChartPoint(xPoint, System.Math.Round(floatingAvgModulusValue + sD, 12)));
                    avgNVeProvider.Points.Add(new ChartPoint(xPoint, System.Math.Round(floatingAvgModulusValue - sD, 12)));
                }


            }
        }

        public void StartTimer(TimerFlag timerFlag)
        {
            switch (timerFlag)
            {
                case TimerFlag.Start:
                    {
                        //get present K1 and K2 for Calibraion result calculation


                        parameterFacade.BeginSession(functionSelection.SelectedFunction);

                        // K1 and K2 are read between BeginSession and EndSession on the parameter
                        // facade for the selected function, and stay fixed for the rest of the
                        // run.
                        presentMultiplicationFactor = parameterFacade.PresentMultiplierK1;
                        presentAdditionFactor = parameterFacade.PresentAdditionK2;

                        parameterFacade.EndSession(functionSelection.SelectedFunction);

                        // Clears the per-tick lists and resets the counters, the checker and the
                        // average, so a restart carries no data over from a previous run.
                        calcAmpVoltList.Clear();
                        calcAmpCurrList.Clear();

                        xPoint = 0.0;
                        readingNumber = 0;

                        checker.InitializeValues();

                        floatingAverage = new ComplexNumber(0f, 0f);

                        // The update period is in seconds and the timer interval is in
                        // milliseconds, hence the factor of 1000.
                        timer.Interval = (int)(Constants.Calibration.OtherCalibration_CalibRdUpdatePeriod) * 1000;

                        // Starts the elapsed-time count at one period, so the first tick raises it
                        // to two periods.
                        maxUpdatePeriod = (int)Constants.Calibration.OtherCalibration_CalibRdUpdatePeriod;

                        if (chartDataProviderTimerTick != null)
                        {
                            // Raised once with its start values, before the first tick.
                            chartDataProviderTimerTick(this, new ChartDataProviderTimerTickEventArgs(0, 6, 1));
                        }


                        timer.Start();
                        break;
                    }
                case TimerFlag.Stop:
                    {
                        // Stop only halts the timer; the counters, the average and the series keep
                        // their values until the next Start.
                        if (timer != null)
                        {
                            timer.Stop();
                        }
                        break;
                    }

            }

        }


        #endregion

        #region Public Methods

            public System.Collections.Generic.List<double> Readings
        {
            get { return readings; }
        }

        /// <summary>
        /// Gets one voltage value from the monitoring facade for each tick that takes a new
        /// reading. The setter replaces the list object, and a later Start clears whichever list is
        /// set at that time.
        /// </summary>
        public List<double> CalcAmpVoltList
        {
            get { return calcAmpVoltList; }
            set { calcAmpVoltList = value; }
        }

        public List<double> CalcAmpCurrList
        {
            get { return calcAmpCurrList; }
            set { calcAmpCurrList = value; }
        }

        #endregion 

        #region IChartDataProvider Members

        /// <summary>
        /// The read-only wrapper is created on first access and cached; it is a view over serieses,
        /// so it never needs rebuilding.
        /// </summary>
        public ReadOnlyCollection<ChartSeries> SeriesCollection
        {
            get
            {
                if (readOnlySerieses == null)
                {
                    readOnlySerieses = new ReadOnlyCollection<ChartSeries>(serieses);
                }
                return readOnlySerieses;
            }
        }

        public string XAxisTitle
        {
            get
            {
                return Dyn_Resources.CALI_CHART_XAXIS_TITLE;
            }
        }

        public string YAxisTitle
        {
            get
            {
                return Dyn_Resources.CALI_CHART_YAXIS_TITLE;
            }
        }

        public ViewMode GraphViewMode
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        #endregion
        #region Private Methods

        private void timer_Tick(object sender, EventArgs e)
        {
            // Added before the new-data check, so ticks without a new reading still count toward
            // the limit. After n ticks the count is (n + 1) update periods.
            maxUpdatePeriod = maxUpdatePeriod + (int)Constants.Calibration.OtherCalibration_CalibRdUpdatePeriod;

            // With no subscriber to GraphUpdatePeriodOver the condition is false and reading
            // continues past the limit. With a subscriber, each tick past the limit raises the
            // event again and reads nothing.
            if (maxUpdatePeriod > MAX_GRAPH_UPDATE_PERIOD_IN_SEC && GraphUpdatePeriodOver != null)
            {
                GraphUpdatePeriodOver(this, null);
            }
            else
            {
                monitoringFacade.BeginSession(functionSelection.SelectedFunction);
                // A monitoring time stamp equal to or older than the last one means there are no
                // new values: the session is closed and the tick ends without counting a reading.
                if (DateTime.Compare(monitoringFacade.ValuesTimeStamp, timeStamp) <= 0)
                {
                    monitoringFacade.EndSession(functionSelection.SelectedFunction);
                    return;
                }

                // The reading is taken while the session is open; the session closes at the end of
                // this branch.
                Reading rdgSet = monitoringFacade.GetReading();

                xPoint++;
                readingNumber++;

                if (chartDataProviderTimerTick != null)
                {
                    // Raised with the incremented count, before the average is updated.
                    chartDataProviderTimerTick(this, new ChartDataProviderTimerTickEventArgs(readingNumber, readingNumber + 6, 1));
                }

                floatingAverage = checker.CalculateFloatingAvgAndStandardDeviation(rdgSet, readingNumber, floatingAverage,
                                                                                    out sD, presentMultiplicationFactor, presentAdditionFactor);

                // Remembers this reading's time stamp, so the next tick skips it if nothing newer
                // has arrived.
                timeStamp = monitoringFacade.ValuesTimeStamp;
                impCollectionCalibrating.Add(rdgSet);

                // Same plotting rule as PlotForReport, except that live ticks do not add to
                // readings.
                if (readingNumber > (int)Constants.Calibration.Criteria_InitialCalcWindow)
                {
                    double floatingAvgModulusValue = floatingAverage.GetModulus();
                    impedanceSeriesProvider.Points.Add(new ChartPoint(xPoint, System.Math.Round(floatingAvgModulusValue, 12)));
                    avgPVeProvider.Points.Add(new ChartPoint(xPoint, System.Math.Round(floatingAvgModulusValue + sD, 12)));
                    avgNVeProvider.Points.Add(new ChartPoint(xPoint, System.Math.Round(floatingAvgModulusValue - sD, 12)));

                }

                // Passes the facade's error value for this reading to the checker.
                checker.CheckBitB5orB6SetThree(monitoringFacade.ErrorInt);

                // Voltage and current are appended only on ticks that took a new reading, so both
                // lists have one entry per reading taken since Start.
                calcAmpVoltList.Add(monitoringFacade.CalcAmpVolt);
                CalcAmpCurrList.Add(monitoringFacade.CalcAmpCurr);

                monitoringFacade.EndSession(functionSelection.SelectedFunction);
            }
        }



        #endregion
    }
}
