/*
 * Feeds a chart with four series (measured, average and two dashed red comparison lines) built
 * from commissioning readings. In live mode a WinForms timer, started through StartTimer, polls
 * the monitoring facade every CommRdUpdatePeriod seconds. Each newer reading is added to the
 * shared ReadingCollection and plotted at the next x index through
 * ViewModeLogicProvider.AddReadingtoSeries. Setting GraphViewMode clears every series, replays the
 * whole collection in the new mode, then raises ViewModeChanged. PlotForReport replays the
 * collection in a given mode without touching the facade. The one-argument constructor leaves
 * monitoringFacade, functionSelection and the Tick handler unset, although timer_Tick and
 * ChangePlot both use them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.ObjectModel;

using Syncfusion.Windows.Forms.Chart;
using Syncfusion.Drawing;

using DRAVEVIO.PCM.DataTypes;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using DRAVEVIO.PCM.Tools.GIT.Controls;

namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    /// <summary>
    /// Commissioning chart data provider implementation
    /// </summary>
    public class CommissioningChartDataProvider : IChartDataProvider
    {
        #region Events
        /// <summary>
        /// Occurs when the maximum graph update period is over
        /// </summary>
        public event EventHandler GraphUpdatePeriodOver;

        /// <summary>
        /// Occurs when the view mode has been changed
        /// </summary>
        public event EventHandler ViewModeChanged;

        /// <summary>
        /// delegate to handle the event that is raised at every timer tick
        /// </summary>
        public event EventHandler<ChartDataProviderTimerTickEventArgs> chartDataProviderTimerTick;

        #endregion

        #region Private Fields

        /// <summary>
        /// Holds the four series in the order CreateSeries adds them; this list is passed as-is to
        /// AddReadingtoSeries on every plot.
        /// </summary>
        private List<ChartSeries> serieses = new System.Collections.Generic.List<Syncfusion.Windows.Forms.Chart.ChartSeries>();
        /// <summary>
        /// Built lazily by SeriesCollection; it wraps serieses, so later point changes show through
        /// it.
        /// </summary>
        private ReadOnlyCollection<ChartSeries> readOnlySerieses;

        /// <summary>
        /// Owned by the caller and shared: StartTimer clears it, every accepted tick appends to it,
        /// and both replot paths read it in order.
        /// </summary>
        private ReadingCollection impCollectionCommissioning;
        private MonitoringFacade monitoringFacade;
        
        /// <summary>
        /// A System.Windows.Forms timer, so Tick runs on the UI thread and can update the series
        /// directly.
        /// </summary>
        private Timer timer = new Timer();

        private ChartSeries impedanceSeriesProvider;
        private ChartSeries avgSeriesProvider;
        //Compared with operation values
        private ChartSeries avgPVeProvider;
        private ChartSeries avgNVeProvider;

        private ViewMode graphViewMode;
        private FunctionSelection functionSelection;

        /// <summary>
        /// Time stamp of the last accepted reading; a tick whose facade values are not newer is
        /// skipped. StartTimer seeds it with DateTime.Now, so values stamped before the start are
        /// ignored.
        /// </summary>
        private DateTime timeStamp;
        /// <summary>
        /// Seconds of polling added up tick by tick since the last start, checked against
        /// MAX_GRAPH_UPDATE_PERIOD_IN_SEC.
        /// </summary>
        private int maxUpdatePeriod;

        /// <summary>
        /// 10800 seconds; e.g. with a 5 s update period, ticks 1 to 2160 reach 10800 at most, and
        /// tick 2161 gives 10805, which exceeds the cap.
        /// </summary>
        private const int MAX_GRAPH_UPDATE_PERIOD_IN_SEC = 3*60*60;
        /// <summary>
        /// X index of the last live point, used only by timer_Tick and StartTimer; the replot
        /// methods count with their own locals, so they leave it unchanged.
        /// </summary>
        private double xPoint = 0;
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="impCollectionCommissioning">Commissioning dataset reference</param>
        /// <param name="selectedNSO">Selected NSO</param>
        public CommissioningChartDataProvider(ReadingCollection impCollectionCommissioning, IPCMNavigatorStructureObject selectedNSO)
        {
            CreateSeries();
            this.impCollectionCommissioning = impCollectionCommissioning;
            monitoringFacade = MonitoringFacade.GetMonitoringFacade(selectedNSO);
            functionSelection = FunctionSelection.GetFunctionSelection(selectedNSO);
            // The handler is attached once here; StartTimer only sets the interval and starts or
            // stops the timer.
            timer.Tick += new EventHandler(this.timer_Tick);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="impCollectionCommissioning">Commissioning dataset reference</param>
        public CommissioningChartDataProvider(ReadingCollection impCollectionCommissioning)
        {
            CreateSeries();
            this.impCollectionCommissioning = impCollectionCommissioning;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Creates the series
        /// </summary>
        private void CreateSeries()
        {
            //Measured
            impedanceSeriesProvider = new ChartSeries();
            impedanceSeriesProvider.Name = Dyn_Resources.COMMSSIONING_CHARTDATAPROVIDER_SERIES_TEXT_1;
            impedanceSeriesProvider.Style.Interior = new BrushInfo(Color.Blue);
            impedanceSeriesProvider.Style.Border.Width = 1.8F;
            //Average
            avgSeriesProvider = new ChartSeries();
            avgSeriesProvider.Name = Dyn_Resources.COMMSSIONING_CHARTDATAPROVIDER_SERIES_TEXT_2;
            avgSeriesProvider.Style.Interior = new BrushInfo(Color.DarkGreen);
            avgSeriesProvider.Style.Border.Width = 3.2F;
            //Operation
            avgPVeProvider = new ChartSeries();
            avgPVeProvider.Name = Dyn_Resources.COMMSSIONING_CHARTDATAPROVIDER_SERIES_TEXT_3;
            avgPVeProvider.Style.Interior = new BrushInfo(Color.Red);
            avgPVeProvider.Style.Border.Width = 1;
            // Custom pattern 12 on, 5 off, 2 on, 5 off gives a dash-dot line; GDI+ scales these
            // lengths by the pen width.
            avgPVeProvider.Style.GdipPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
            avgPVeProvider.Style.GdipPen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            avgPVeProvider.Style.GdipPen.DashPattern = new float[] { 12, 5, 2, 5 };

            //Compared with pickup value
            avgNVeProvider = new ChartSeries();
            avgNVeProvider.Name = Dyn_Resources.COMMSSIONING_CHARTDATAPROVIDER_SERIES_TEXT_4;
            avgNVeProvider.Style.Interior = new BrushInfo(Color.Red);
            avgNVeProvider.Style.Border.Width = 1;
            avgNVeProvider.Style.GdipPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
            avgNVeProvider.Style.GdipPen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            avgNVeProvider.Style.GdipPen.DashPattern = new float[] { 12, 5, 2, 5 };

            //Adding all series to collection
            serieses.Add(impedanceSeriesProvider);
            serieses.Add(avgSeriesProvider);
            serieses.Add(avgPVeProvider);
            serieses.Add(avgNVeProvider);
        }

        /// <summary>
        /// Plot for report
        /// </summary>
        /// <param name="graphView">view mode of graph (R-X and X-t)</param>
        /// <param name="frequency">Frequency</param>
        internal void PlotForReport(ViewMode graphView, double frequency)
        {
            // A local that hides the field, so report plotting restarts at x = 1 and does not
            // disturb the live index.
            double xPoint = 0;
            foreach (ChartSeries series in serieses)
            {
                // Points are cleared first; otherwise replaying the collection would draw every
                // reading twice.
                series.Points.Clear();
            }
            foreach (Reading reading in impCollectionCommissioning)
            {
                xPoint++;
                ViewModeLogicProvider.AddReadingtoSeries(graphView, reading, xPoint, serieses, frequency, null);
            }
        }

        /// <summary>
        /// After each timer tick the monitored values will be acquired
        /// and stored to a collection.
        /// </summary>
        /// <param name="sender">sender text object</param>
        /// <param name="e">Event arguments</param>
        private void timer_Tick(object sender, EventArgs e)
        {
            // The period is added before the check, so the count includes the current tick.
            maxUpdatePeriod = maxUpdatePeriod + (int)(Constants.Commissioning.CommRdUpdatePeriod);
            // Without a subscriber the cap is not applied and polling goes on. The timer is not
            // stopped here, so each later tick raises the event again until a handler stops it.
            if (maxUpdatePeriod > MAX_GRAPH_UPDATE_PERIOD_IN_SEC && GraphUpdatePeriodOver != null)
            {
                GraphUpdatePeriodOver(this, null);
                return;
            }

            // Every facade read sits between BeginSession and EndSession, and each return below
            // ends the session first.
            monitoringFacade.BeginSession(functionSelection.SelectedFunction);
            // Values not newer than the last accepted ones are skipped without advancing xPoint,
            // so x counts only accepted readings.
            if (DateTime.Compare(monitoringFacade.ValuesTimeStamp, timeStamp) <= 0)
            {
                monitoringFacade.EndSession(functionSelection.SelectedFunction);
                return;
            }
            xPoint++;
            if (chartDataProviderTimerTick != null)
            {
                // Raised before the reading is fetched; e.g. at xPoint 10 the arguments are 10, 16
                // and 1.
                chartDataProviderTimerTick(this, new ChartDataProviderTimerTickEventArgs((int)xPoint, (int)xPoint + 6, 1));
            }
            Reading reading = monitoringFacade.GetReading();
            // Stored so the same facade values are not plotted again on the next tick.
            timeStamp = monitoringFacade.ValuesTimeStamp;
            double frequency = monitoringFacade.VoltageFreq;
            // The session ends once the values are read; storing and plotting need no facade
            // access.
            monitoringFacade.EndSession(functionSelection.SelectedFunction);

            // Adding to the collection lets a later view-mode change replay this reading.
            impCollectionCommissioning.Add(reading);
            ViewModeLogicProvider.AddReadingtoSeries(graphViewMode, reading, xPoint, serieses, frequency, null);
        }

        /// <summary>
        /// Changes the plot to the new view mode
        /// </summary>
        private void ChangePlot()
        {
            // Starts at 0 like the live counter, and StartTimer clears the collection and xPoint
            // together, so replayed points get the same x values as when they were plotted live.
            double xPointTemp = 0;
            foreach (ChartSeries series in serieses)
            {
                series.Points.Clear();
            }
            monitoringFacade.BeginSession(functionSelection.SelectedFunction);
            // One frequency, read now, is used for every replayed reading, while live ticks use
            // the frequency read with each reading.
            double frequency = monitoringFacade.VoltageFreq;
            monitoringFacade.EndSession(functionSelection.SelectedFunction);
            foreach (Reading reading in impCollectionCommissioning)
            {
                xPointTemp++;
                ViewModeLogicProvider.AddReadingtoSeries(graphViewMode, reading, xPointTemp, serieses, frequency, null);
            }
        }
        #endregion

        #region Interface Implementation
        /// <summary>
        /// Start or stop the timer
        /// </summary>
        /// <param name="timerFlag">TimerFlag (Start or Stop)</param>
        public void StartTimer(TimerFlag timerFlag)
        {
            switch (timerFlag)
            {
                case TimerFlag.Start:
                    // The period is in seconds and Interval takes milliseconds, e.g. 2 becomes
                    // 2000.
                    timer.Interval = (int)(Constants.Commissioning.CommRdUpdatePeriod) * 1000;
                    maxUpdatePeriod = 0;
                    xPoint = 0;
                    timeStamp = DateTime.Now;
                    // Readings from an earlier run are discarded here, so the collection and
                    // xPoint restart together.
                    impCollectionCommissioning.Clear();

                    timer.Start();
                    break;
                case TimerFlag.Stop:
                    // Stopping keeps the collection and series points, so they stay available for
                    // a replot or PlotForReport.
                    if (timer != null)
                        timer.Stop();
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region Interface Properties
        /// <summary>
        /// Collection of ChartSeries for distance protection
        /// </summary>
        public ReadOnlyCollection<ChartSeries> SeriesCollection
        {
            get 
            {
                // Created on first access and then reused.
                if (readOnlySerieses == null)
                {
                    readOnlySerieses = new ReadOnlyCollection<ChartSeries>(serieses);
                }
                return readOnlySerieses; 
            }
        }

        /// <summary>
        /// Title of X-Axis
        /// </summary>
        public string XAxisTitle
        {
            get
            {
                return Dyn_Resources.COMM_CHART_XAXIS_TITLE; 
            }
        }

        /// <summary>
        /// Title of Y-Axis
        /// </summary>
        public string YAxisTitle
        {
            get 
            {
                // The Y axis always has an empty title.
                return String.Empty;
            }
        }

        /// <summary>
        /// View mode of graph (R-X and X-t)
        /// </summary>
        public ViewMode GraphViewMode
        {
            get
            {
                return graphViewMode;
            }
            set
            {
                // The field is set before ChangePlot because ChangePlot plots in graphViewMode.
                // The event comes after the replot, so handlers see the redrawn series.
                graphViewMode = value;
                ChangePlot();
                if (ViewModeChanged != null)
                {
                    ViewModeChanged(this, EventArgs.Empty);
                }
            }
        }
        #endregion
    }
}
