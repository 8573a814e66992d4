using System;
using System.Drawing;
using System.Windows.Forms;
using DRAVEVIO.PCM.DataTypes;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.Tools.GIT.Controls;
using DRAVEVIO.PCM.Tools.GIT.DataAccess;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using Syncfusion.Drawing;
using System.Collections.ObjectModel;
using Syncfusion.Windows.Forms.Chart;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Globalization;

namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    /// <summary>
    /// Provides data for the monitoring charts and refreshes the charts based on the "ticks"
    /// received from the timer. 
    /// </summary>
    public class MonitoringChartDataProvider : IChartDataProvider
    {
        /// <summary>
        /// Holds ChartSeries read only collection.
        /// </summary>
        private ReadOnlyCollection<ChartSeries> readOnlySerieses;

        /// <summary>
        /// The update rate.
        /// </summary>
        private double updateRate;
        /// <summary>
        /// Upper bound of 24 hours (86400 s) of accumulated tick intervals; once the running total
        /// passes it, GraphUpdatePeriodOver is raised instead of plotting.
        /// </summary>
        private const int MAX_GRAPH_UPDATE_PERIOD_IN_SEC = 86400;
        /// <summary>
        /// Running sum of updateRate over all ticks. It is reset in StartTimer, so each
        /// monitoring run of the same provider gets its own 24-hour budget.
        /// </summary>
        private double maxUpdatePeriod;

        /// <summary>
        /// The readings that are plotted on the monitoring chart
        /// </summary>
        private ReadingCollection impCollectionMonitoring;

        /// <summary>
        /// Monitoring Data Facade reference.
        /// </summary>
        private MonitoringFacade monitoringFacade;
        private ParameterFacade parameterFacade;

        /// <summary>
        /// Holds a ChartSeries object for impedance real/imaginary.
        /// </summary>
        private ChartSeries impedanceSeriesProvider;

        /// <summary>
        /// Holds a ChartSeries object for average values real/imaginary.
        /// </summary>
        private ChartSeries avgSeriesProvider;

        /// <summary>
        /// Holds a ChartSeries object for upper limit.
        /// </summary>
        private ChartSeries avgPVeProvider;

        /// <summary>
        /// Holds a ChartSeries object for lower limit.
        /// </summary>
        private ChartSeries avgNVeProvider;

        /// <summary>
        /// Ticks count.
        /// </summary>
        private int ticksCount;

        /// <summary>
        /// Graph View Mode.
        /// </summary>
        private ViewMode graphViewMode;

        /// <summary>
        /// FunctionBlock - Stator or Rotor.
        /// </summary>
        private FunctionBlock monitoringFunction;

        /// <summary>
        /// Holds a list of ChartSeries objects to be plotted.
        /// </summary>
        private List<ChartSeries> serieses = new List<ChartSeries>();

        /// <summary>
        /// Timestamp.
        /// </summary>
        private DateTime timeStamp = new DateTime();

        /// <summary>
        /// Timer declaration for plotting the graphs.
        /// </summary>
        private Timer timer;

        /// <summary>
        /// Event sent out to execute the transition to stopping state.
        /// </summary>
        public event EventHandler GraphUpdatePeriodOver;
        
        /// <summary>
        /// Event raised when View Mode is changed
        /// </summary>
        public event EventHandler ViewModeChanged;
        /// <summary>
        /// Accesses the SeriesCollection variable.
        /// </summary>
        public ReadOnlyCollection<ChartSeries> SeriesCollection
        {
            // The wrapper is created lazily once and stays a live view over serieses, so callers
            // see the four series added in CreateSeries without being able to add or remove any.
            get
            {
                if (readOnlySerieses == null)
                {
                    readOnlySerieses = new ReadOnlyCollection<ChartSeries>(serieses);
                }
                return readOnlySerieses;
            }
        }

        /// <summary>
        /// Accesses the variable for XAxis Title.
        /// </summary>
        public string XAxisTitle
        {
            get { return Dyn_Resources.MONI_CHART_XAXIS_TITLE; }
        }

        /// <summary>
        /// Accesses the variable for YAxis Title.
        /// </summary>
        public string YAxisTitle
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Gets or sets the value of the variable graphViewMode. When setting changes plot.
        /// </summary>
        public ViewMode GraphViewMode
        {
            get
            {
                return graphViewMode;
            }
            set
            {
                // The field is set before ChangePlot so the replot uses the new mode; listeners
                // are notified only after the series already hold the replotted points.
                graphViewMode = value;
                ChangePlot();
                if (ViewModeChanged != null)
                {
                    ViewModeChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Constructor for the impedance monitoring logic.
        /// </summary>
        /// <param name="impCollectionMonitoring">The readings plotted on the monitoring chart</param>
        /// <param name="selectedNSO">NavigatorStructreObject, used for communication with StructureHandlingServices
        /// class in the MonitoringFacade to get and set the structureBase.</param>
        /// <param name="monitoringFunction">Function block - Stator or Rotor.</param>
        public MonitoringChartDataProvider(ReadingCollection impCollectionMonitoring, IPCMNavigatorStructureObject selectedNSO, FunctionBlock monitoringFunction)
        {
            // Series are built first so serieses is complete before anything can replot into it.
            CreateSeries();
            this.impCollectionMonitoring = impCollectionMonitoring;
            monitoringFacade = MonitoringFacade.GetMonitoringFacade(selectedNSO);
            parameterFacade = ParameterFacade.GetParameterFacade(selectedNSO);
            this.monitoringFunction = monitoringFunction;

            timer = new Timer();
            timer.Tick += new EventHandler(timer_Tick);
        }

        /// <summary>
        /// Creating the series.
        /// </summary>
        private void CreateSeries()
        {
            impedanceSeriesProvider = new ChartSeries();
            impedanceSeriesProvider.Name = Dyn_Resources.MONITORING_CHARTDATAPROVIDER_SERIES_TEXT_1;
            impedanceSeriesProvider.Style.Interior = new BrushInfo(Color.Blue);
            impedanceSeriesProvider.Style.Border.Width = 1.8f;

            avgSeriesProvider = new ChartSeries();
            avgSeriesProvider.Name = Dyn_Resources.MONITORING_CHARTDATAPROVIDER_SERIES_TEXT_2;
            avgSeriesProvider.Style.Interior = new BrushInfo(Color.DarkGreen);
            avgSeriesProvider.Style.Border.Width = 3.2f;

            avgPVeProvider = new ChartSeries();
            avgPVeProvider.Name = Dyn_Resources.MONITORING_CHARTDATAPROVIDER_SERIES_TEXT_3;
            avgPVeProvider.Style.Interior = new BrushInfo(Color.Red);
            avgPVeProvider.Style.Border.Width = 1f;
            // Both limit series share the same red dash pattern (12 on, 5 off, 2 on, 5 off) so
            // upper and lower limits look alike and differ from the solid measured and average
            // lines.
            avgPVeProvider.Style.GdipPen.DashStyle = DashStyle.Custom;
            avgPVeProvider.Style.GdipPen.DashCap = DashCap.Flat;
            avgPVeProvider.Style.GdipPen.DashPattern = new float[] { 12, 5, 2, 5 };

            avgNVeProvider = new ChartSeries();
            avgNVeProvider.Name = Dyn_Resources.MONITORING_CHARTDATAPROVIDER_SERIES_TEXT_4;
            avgNVeProvider.Style.Interior = new BrushInfo(Color.Red);
            avgNVeProvider.Style.Border.Width = 1f;
            avgNVeProvider.Style.GdipPen.DashStyle = DashStyle.Custom;
            avgNVeProvider.Style.GdipPen.DashCap = DashCap.Flat;
            avgNVeProvider.Style.GdipPen.DashPattern = new float[] { 12, 5, 2, 5 };

            // Order matters: AddReadingtoSeries receives this list, so index 0 is measured, 1
            // average, 2 upper limit, 3 lower limit.
            serieses.Add(impedanceSeriesProvider);
            serieses.Add(avgSeriesProvider);
            serieses.Add(avgPVeProvider);
            serieses.Add(avgNVeProvider);
        }

        /// <summary>
        /// Changes  the points plotted according to selected view mode.
        /// </summary>
        private void ChangePlot()
        {
            // Existing points are dropped so the whole stored collection can be replotted in the
            // newly selected view mode without duplicates.
            foreach (ChartSeries ser in serieses)
            {
                ser.Points.Clear();
            }
            monitoringFacade.BeginSession(monitoringFunction);
            double frequency = monitoringFacade.VoltageFreq;
            ReferenceImpedance refSelection = monitoringFacade.ReferenceImpedanceSelection;
            // Frequency and reference selection are copied out before EndSession so they stay
            // usable after the monitoring session closes.
            monitoringFacade.EndSession(monitoringFunction);

            parameterFacade.BeginSession(monitoringFunction);
            ComplexNumber refImpedanceValuePlot = null;

            if (refSelection != ReferenceImpedance.Undefined)
            {
                // MeasuredReferenceImpedance is read from monitoringFacade, not parameterFacade;
                // the reference stays null when the selection is Undefined.
                refImpedanceValuePlot = monitoringFacade.MeasuredReferenceImpedance;
            }
            parameterFacade.EndSession(monitoringFunction);

            foreach (Reading reading in impCollectionMonitoring)
            {
                ViewModeLogicProvider.AddReadingtoSeries(graphViewMode, reading, serieses, frequency, refImpedanceValuePlot);
            }
        }

        /// <summary>
        /// Method to Start/Stop the timer whose ticks serve as trigger for the monitoring plotting function.
        /// </summary>
        /// <param name="timerFlag">Represents if the timer has to be started or stopped</param>
        /// <param name="logInterval">Interval in seconds</param>
        public void StartTimer(TimerFlag timerFlag, string logInterval)
        {
            switch (timerFlag)
            {
                case TimerFlag.Start:
                    // The interval in seconds may be a fraction ("0.5" gives 500 ms); it is read
                    // in the invariant culture, as the data logger reads it.
                    updateRate = double.Parse(logInterval.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
                    timer.Interval = (int)(updateRate * 1000);
                    // Readings with a facade timestamp at or before this moment are treated as old
                    // and skipped by timer_Tick.
                    timeStamp = DateTime.Now;
                    //Clearing the collection of readings
                    impCollectionMonitoring.Clear();
                    timer.Start();
                    ticksCount = 0;
                    maxUpdatePeriod = 0;
                    break;
                case TimerFlag.Stop:
                    timer.Stop();
                    break;
            }
        }

        /// <summary>
        /// Tick handler for the timer.
        /// </summary>
        /// <param name="sender">Timer Object</param>
        /// <param name="e">Empty EventArgs object</param>
        private void timer_Tick(object sender, EventArgs e)
        {
            // maxUpdatePeriod grows by updateRate on every tick, including ticks that find no new
            // reading, so it measures elapsed timer time rather than plotted points. With a 10 s
            // interval the limit is passed on tick 8641.
            ticksCount++;
            maxUpdatePeriod = maxUpdatePeriod + updateRate;
            // When no handler is attached, the limit check falls through to the else branch and
            // plotting carries on past 24 hours.
            if (maxUpdatePeriod > MAX_GRAPH_UPDATE_PERIOD_IN_SEC && GraphUpdatePeriodOver != null)//Next update will be more than 24 hours. Stop Graph Update.
            {
                GraphUpdatePeriodOver(this, null);
            }
            else//Update readings and plot
            {
                //Get the latest reading and control data from the StructureHandlingServices
                monitoringFacade.BeginSession(monitoringFunction);
                
                //Checking for old readings.
                if (DateTime.Compare(monitoringFacade.ValuesTimeStamp, timeStamp) <= 0)
                {
                    // The session opened above must be closed before the early return, otherwise
                    // it would stay open until the next tick.
                    monitoringFacade.EndSession(monitoringFunction);
                    return;
                }
                Reading reading = monitoringFacade.GetReading();
                // The stored timestamp moves forward only when a newer reading is taken, so each
                // facade reading is added at most once.
                timeStamp = monitoringFacade.ValuesTimeStamp;
                double frequency = monitoringFacade.VoltageFreq;
                ReferenceImpedance refSelection = monitoringFacade.ReferenceImpedanceSelection;
                monitoringFacade.EndSession(monitoringFunction);

                parameterFacade.BeginSession(monitoringFunction);
                ComplexNumber refImpedanceValuePlot = null;

                if (refSelection != ReferenceImpedance.Undefined)
                {
                    refImpedanceValuePlot = monitoringFacade.MeasuredReferenceImpedance;
                }
                parameterFacade.EndSession(monitoringFunction);

                // The reading is stored as well as plotted, so a later view-mode change can replot
                // the full history from impCollectionMonitoring.
                impCollectionMonitoring.Add(reading);

                ViewModeLogicProvider.AddReadingtoSeries(graphViewMode, reading, serieses, frequency, refImpedanceValuePlot);
            }
        }
    }
}
