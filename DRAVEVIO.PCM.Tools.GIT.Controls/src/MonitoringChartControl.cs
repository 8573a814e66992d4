/*
 * Hosts a GITChartControl that fills the control and plots line series over a DateTime X axis. The
 * constructor builds the chart in InitializeComponent, then InitializeChart gives it one empty
 * placeholder series. BindDataProviderToChart replaces every series with the provider's own, sets
 * the axis titles and subscribes to the provider's ViewModeChanged event. After that, each
 * view-mode change resets the Y title through SetYAxisTitle. The boundProvider field keeps only
 * one provider subscribed at a time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Chart;

namespace DRAVEVIO.PCM.Tools.GIT.Controls
{
    /// <summary>
    /// Line chart of monitoring series plotted against time. The Y axis title follows the
    /// provider's view mode.
    /// </summary>
    public class MonitoringChartControl : UserControl
    {
        /// <summary>
        /// Created in InitializeComponent, so that method must run before any other member touches
        /// the chart.
        /// </summary>
        private GITChartControl chartControl1;
        /// <summary>
        /// The provider whose ViewModeChanged is subscribed; rebinding unsubscribes it first.
        /// </summary>
        private IChartDataProvider boundProvider;

        public MonitoringChartControl()
        {
            InitializeComponent();
            InitializeChart();
        }

        /// <summary>
        /// Clears the chart and gives it one empty placeholder series on a time axis.
        /// </summary>
        public void InitializeChart()
        {
            chartControl1.Series.Clear();
            ChartSeries series1 = new ChartSeries();
            series1.Name = Dyn_Resources.DEFAULT_SERIES_TEXT;

            chartControl1.DesignTimeSeriesType = ChartSeriesType.Line;
            chartControl1.Series.Add(series1);

            chartControl1.PrimaryXAxis.ValueType = ChartValueType.DateTime;  // X values are time stamps
            chartControl1.PrimaryXAxis.RangeType = ChartAxisRangeType.Auto;
            chartControl1.PrimaryXAxis.LabelIntersectAction = ChartLabelIntersectAction.Hide;
            chartControl1.PrimaryYAxis.RangeType = ChartAxisRangeType.Auto;
        }

        /// <summary>
        /// Shows the provider's series; the Y axis title then follows the provider's view mode.
        /// </summary>
        public void BindDataProviderToChart(IChartDataProvider provider)
        {
            // Indexed false plots points at their time stamps rather than spacing them evenly by
            // point index. Clearing also drops the placeholder series from InitializeChart.
            chartControl1.DesignTimeSeriesType = ChartSeriesType.Line;
            chartControl1.Series.Clear();
            chartControl1.Indexed = false;
            chartControl1.PrimaryXAxis.ValueType = ChartValueType.DateTime;
            chartControl1.PrimaryXAxis.Title = provider.XAxisTitle;
            SetYAxisTitle(provider.GraphViewMode);

            // The provider's own series objects are restyled (line, no shadow, no point labels)
            // and added to the chart, so the provider and the chart share them.
            for (int loopCount = 0; loopCount < provider.SeriesCollection.Count; loopCount++)
            {
                provider.SeriesCollection[loopCount].Type = ChartSeriesType.Line;
                provider.SeriesCollection[loopCount].Style.DisplayShadow = false;
                provider.SeriesCollection[loopCount].Style.DisplayText = false;
                chartControl1.Series.Add(provider.SeriesCollection[loopCount]);
            }

            // Unsubscribing first means binding the same provider twice still leaves one handler,
            // and an earlier provider no longer changes this chart's title.
            if (boundProvider != null)
            {
                boundProvider.ViewModeChanged -= Provider_ViewModeChanged;
            }
            boundProvider = provider;
            provider.ViewModeChanged += Provider_ViewModeChanged;
        }

        /// <summary>
        /// Reads the mode from the sender, and only the Y title is updated; the series are not
        /// touched.
        /// </summary>
        private void Provider_ViewModeChanged(object sender, EventArgs e)
        {
            SetYAxisTitle(((IChartDataProvider)sender).GraphViewMode);
        }

        /// <summary>
        /// Sets the Y Axis Title according to the ViewMode, with the titles the commissioning chart
        /// uses. A view mode with no case here leaves the current Y title unchanged.
        /// </summary>
        private void SetYAxisTitle(PCM.Tools.GIT.Enumerations.ViewMode viewMode)
        {
            switch (viewMode)
            {
                case PCM.Tools.GIT.Enumerations.ViewMode.Resistance:
                    chartControl1.PrimaryYAxis.Title = Dyn_Resources.CHART_YAXIX_TITLE_TEXT_1;
                    break;
                case PCM.Tools.GIT.Enumerations.ViewMode.Capacitance:
                    chartControl1.PrimaryYAxis.Title = Dyn_Resources.CHART_YAXIX_TITLE_TEXT_2;
                    break;
                case PCM.Tools.GIT.Enumerations.ViewMode.RealImpedance:
                    chartControl1.PrimaryYAxis.Title = Dyn_Resources.CHART_YAXIX_TITLE_TEXT_3;
                    break;
                case PCM.Tools.GIT.Enumerations.ViewMode.AbsoluteImpedance:
                    chartControl1.PrimaryYAxis.Title = Dyn_Resources.CHART_YAXIX_TITLE_TEXT_4;
                    break;
                case PCM.Tools.GIT.Enumerations.ViewMode.ImaginaryImpedance:
                    chartControl1.PrimaryYAxis.Title = Dyn_Resources.CHART_YAXIX_TITLE_TEXT_5;
                    break;
            }
        }

        /// <summary>
        /// Turns on mouse zooming along both axes and key zooming with Page Up (Keys.Prior) and
        /// Page Down (Keys.Next). It also hides the legend and formats Y labels in scientific
        /// notation with five decimals (E5).
        /// </summary>
        private void InitializeComponent()
        {
            this.chartControl1 = new GITChartControl();
            this.SuspendLayout();
            this.chartControl1.Dock = DockStyle.Fill;
            this.chartControl1.BackInterior = new BrushInfo(GradientStyle.None, Color.Transparent, Color.Transparent);
            this.chartControl1.ChartAreaMargins = new ChartMargins(5, 5, 26, 0);
            this.chartControl1.ElementsSpacing = 2;
            this.chartControl1.EnableXZooming = true;
            this.chartControl1.EnableYZooming = true;
            this.chartControl1.KeyZoom = true;
            this.chartControl1.Legend.Visible = false;
            this.chartControl1.Name = "chartControl1";
            this.chartControl1.PrimaryYAxis.Format = "E5";
            this.chartControl1.PrimaryYAxis.RoundingPlaces = 12;
            this.chartControl1.ZoomIn = Keys.Prior;
            this.chartControl1.ZoomOut = Keys.Next;
            this.Controls.Add(this.chartControl1);
            this.Name = "MonitoringChartControl";
            this.Size = new Size(400, 250);
            this.ResumeLayout(false);
        }
    }
}
