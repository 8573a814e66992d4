/*
 * Hosts a GITChartControl line chart whose Y axis title follows the view mode of the bound data
 * provider. The constructor runs the designer setup, then adds a default series holding one point
 * at (0,0) and fixes the X axis at 0–6. BindDataProviderToChart replaces all series with the
 * provider's, restyled as lines, sets both titles and subscribes to the provider's
 * ViewModeChanged, so later mode changes retitle the Y axis. Only one provider is subscribed at a
 * time, and Dispose removes that subscription. BeginUpdate, EndUpdate and ImprovePerformance are
 * forwarded unchanged to the inner chart.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Chart;

using DRAVEVIO.PCM.Utility.Exceptions;
using DRAVEVIO.PCM.Utility.Logging;

namespace DRAVEVIO.PCM.Tools.GIT.Controls
{
    public class CommissioningChartControl : UserControl
    {
        #region Designer Methods

        private System.ComponentModel.IContainer components;
        private GITChartControl chartControl1;
        private ToolTip commissioningToolTip;
        /// <summary>
        /// Holds the provider whose ViewModeChanged handler is currently attached; it is null
        /// before the first bind and after Dispose.
        /// </summary>
        private IChartDataProvider boundProvider;

        public bool ImprovePerformance 
        {
            get { return chartControl1.ImprovePerformance; }
            set { chartControl1.ImprovePerformance = value; }
        }

        /// <summary>
        /// Forwarded to the inner chart; pair it with EndUpdate around bulk series changes.
        /// </summary>
        public void BeginUpdate()
        {
            chartControl1.BeginUpdate();
        }

        public void EndUpdate()
        {
            chartControl1.EndUpdate();
        }

        public CommissioningChartControl()
        {
            // InitializeComponent must run first because it creates chartControl1, which
            // InitializeChart uses.
            InitializeComponent();
            InitializeChart();
        }

        // InitializeChart configures the universal series of the chart

        /// <summary> 
        /// Initializes the chart series
        /// </summary>
        public void InitializeChart()
        {
            ChartSeries series1 = new ChartSeries();
            series1.Name = Dyn_Resources.DEFAULT_SERIES_TEXT;

            chartControl1.DesignTimeSeriesType = ChartSeriesType.Line;	//  Line Chart
            // Unlike the calibrating chart, this default series starts with a single point at
            // (0,0).
            series1.Points.Add(new ChartPoint(0, 0));
            chartControl1.Series.Add(series1);

            chartControl1.PrimaryXAxis.ValueType = ChartValueType.Double;  // The XAxis contains numeric data
            chartControl1.PrimaryXAxis.RangeType = ChartAxisRangeType.Set;   // a specific range is used
            // The fixed range runs from 0 to 6 in steps of 1; SetXAxisRange restores exactly this
            // range.
            chartControl1.PrimaryXAxis.SetRange(new MinMaxInfo(0, 6, 1));
            chartControl1.PrimaryXAxis.LabelIntersectAction = ChartLabelIntersectAction.Hide;
            /*
                 * By default Syncfusion chart set range automatically.It is the workaround that is requested by PCM designer.
                 */
            chartControl1.PrimaryYAxis.RangeType = ChartAxisRangeType.Auto; // the YAxis range is calculated dynamically
        }

        /// <summary> 
        /// Links the Chart to the dataprovider
        /// </summary>
        public void BindDataProviderToChart(IChartDataProvider provider)
        {
            chartControl1.DesignTimeSeriesType = ChartSeriesType.Line;	//  Line Chart
            // Clearing first means a rebind never accumulates series, and the default series from
            // InitializeChart is removed as well.
            chartControl1.Series.Clear();
            chartControl1.PrimaryXAxis.Title = provider.XAxisTitle;
            // The Y title is chosen from the provider's GraphViewMode, not from a title that the
            // provider supplies.
            SetYAxisTitle(provider);

            if (provider.SeriesCollection.Count > 0)
            {
                // The designer sets Indexed to true, so a provider with no series leaves the chart
                // indexed.
                chartControl1.Indexed = false;
            }

            // Each of the provider's series objects is restyled as a line without shadow or point
            // text before being added.
            for (int loopCount = 0; loopCount < provider.SeriesCollection.Count; loopCount++)
            {
                provider.SeriesCollection[loopCount].Type = ChartSeriesType.Line;
                provider.SeriesCollection[loopCount].Style.DisplayShadow = false;
                provider.SeriesCollection[loopCount].Style.DisplayText = false;
                chartControl1.Series.Add(provider.SeriesCollection[loopCount]);
            }
	        
	        // Only the most recently bound provider keeps a handler. The provider keeps this control
	        // reachable for as long as the handler stays subscribed.
	        if (boundProvider != null)
	        {
	            // Detaching before attaching keeps exactly one handler even when the same provider
	            // is bound twice: the -= removes the old handler and the += adds one back.
	            boundProvider.ViewModeChanged -= BoundProvider_ViewModeChanged;
	        }
	        boundProvider = provider;
	        provider.ViewModeChanged += BoundProvider_ViewModeChanged;
        }

        private void BoundProvider_ViewModeChanged(object sender, EventArgs e)
        {
            // Reads the stored boundProvider rather than sender, so the title follows whichever
            // provider is currently bound.
            SetYAxisTitle(boundProvider);
        }

        /// <summary>
        /// Gets the Chart Control Image.
        /// </summary>
        public Bitmap GetChartControlImage()
        {
            // The bitmap takes the chart's current size, so a zero dimension makes the Bitmap
            // constructor throw; the caller must dispose the result.
            Bitmap chartControlBitmap = new Bitmap(chartControl1.Size.Width, chartControl1.Size.Height);
            chartControl1.DrawToBitmap(chartControlBitmap, new Rectangle(0, 0, chartControl1.Size.Width, chartControl1.Size.Height));

            return chartControlBitmap;
        }

        /// <summary>
        /// Sets the Y Axis Title according to the ViewMode
        /// </summary>
        /// <param name="provider">IChartDataProvider</param>
        public void SetYAxisTitle(IChartDataProvider provider)
        {
            SetYAxisTitle(provider.GraphViewMode);
        }

        /// <summary>
        /// Sets the Y Axis Title according to the ViewMode
        /// </summary>
        /// <param name="viewMode">ViewMode</param>
        public void SetYAxisTitle(PCM.Tools.GIT.Enumerations.ViewMode viewMode)
        {
            // Five view modes map to title resources 1 to 5; any other value leaves the current Y
            // title unchanged.
            switch (viewMode)
            {
                case PCM.Tools.GIT.Enumerations.ViewMode.Resistance:
                    {
                        chartControl1.PrimaryYAxis.Title = Dyn_Resources.CHART_YAXIX_TITLE_TEXT_1;
                        break;
                    }
                case PCM.Tools.GIT.Enumerations.ViewMode.Capacitance:
                    {
                        chartControl1.PrimaryYAxis.Title = Dyn_Resources.CHART_YAXIX_TITLE_TEXT_2;
                        break;
                    }
                case PCM.Tools.GIT.Enumerations.ViewMode.RealImpedance:
                    {
                        chartControl1.PrimaryYAxis.Title = Dyn_Resources.CHART_YAXIX_TITLE_TEXT_3;
                        break;
                    }
                case PCM.Tools.GIT.Enumerations.ViewMode.AbsoluteImpedance:
                    {
                        chartControl1.PrimaryYAxis.Title = Dyn_Resources.CHART_YAXIX_TITLE_TEXT_4;
                        break;
                    }
                case PCM.Tools.GIT.Enumerations.ViewMode.ImaginaryImpedance:
                    {
                        chartControl1.PrimaryYAxis.Title = Dyn_Resources.CHART_YAXIX_TITLE_TEXT_5;
                        break;
                    }
            }
        }

        /// <summary>
        /// For the primary x axis maximum and minimum axis value must be specified
        /// </summary>
        public void SetXAxisRange(int min, int max, int interval)
        {
            // The max and interval arguments are ignored: min below 6 always restores 0–6 in steps
            // of 1 (min 2, max 20 still gives 0–6), exactly 6 switches to auto, and above 6
            // nothing changes.
            if (min > 6)
                return;
            if (min < 6)
            {
                chartControl1.PrimaryXAxis.RangeType = ChartAxisRangeType.Set;
                chartControl1.PrimaryXAxis.Range = new MinMaxInfo(0, 6, 1);
            }
            else if (min == 6)
                SetXAxisRangeAuto();
        }

        /// <summary>
        /// Setting the X Axis Range back to auto
        /// </summary>
        public void SetXAxisRangeAuto()
        {
            // ValueType is set to Double alongside Auto, so the automatic range is computed over
            // numeric X values.
            chartControl1.PrimaryXAxis.ValueType = ChartValueType.Double;
            chartControl1.PrimaryXAxis.RangeType = ChartAxisRangeType.Auto;
        }

        /// <summary>
        /// Provide the details of a point of the chart when the mouse is hovered over the same.
        /// </summary>
        /// <param name="sender">SENDER</param>
        /// <param name="e">MouseEventArgs</param>
		private void chartControl1_MouseMove(object sender, MouseEventArgs e)
		{
            try
            {
                // Any exception is recorded as two PCMToolException objects, the message under
                // Error and the full text under Debug, and is not rethrown out of the mouse event.
                chartControl1.SetToolTipToGITChart(chartControl1, commissioningToolTip, e);
            }
            catch (Exception ee)
            {
                new PCMToolException(ee.Message, Category.Error);
                new PCMToolException(ee.ToString(), Category.Debug);
            }
		}

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Detaching here drops the provider's reference to this control, so a later mode
            // change cannot touch the disposed chart.
            if (disposing && boundProvider != null)
            {
                boundProvider.ViewModeChanged -= BoundProvider_ViewModeChanged;
                boundProvider = null;
            }
            if (disposing && (components != null))
            {
                // The container owns the tooltip, so disposing it releases the tooltip; the chart
                // is a child control and is handled by base.Dispose.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommissioningChartControl));
            this.commissioningToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // chartControl1
            // 
            this.chartControl1 = new GITChartControl();
            resources.ApplyResources(this.chartControl1, "chartControl1");
            this.chartControl1.BackInterior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent);
            this.chartControl1.ChartArea.BackInterior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent);
            this.chartControl1.ChartAreaMargins = new Syncfusion.Windows.Forms.Chart.ChartMargins(5, 5, 26, 0);
            this.chartControl1.ChartInterior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.ForwardDiagonal, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent);
            this.chartControl1.ElementsSpacing = 2;
            this.chartControl1.EnableXZooming = true;
            this.chartControl1.EnableYZooming = true;
            this.chartControl1.Indexed = true;
            this.chartControl1.KeyZoom = true;
            this.chartControl1.Legend.Alignment = Syncfusion.Windows.Forms.Chart.ChartAlignment.Far;
            this.chartControl1.Legend.BackInterior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.FromArgb(203, 209, 226), System.Drawing.Color.Transparent);
            this.chartControl1.Legend.Enabled = ((bool)(resources.GetObject("chartControl1.Legend.Enabled")));
            this.chartControl1.Legend.Location = ((System.Drawing.Point)(resources.GetObject("chartControl1.Legend.Location")));
            this.chartControl1.Legend.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("chartControl1.Legend.Margin")));
            this.chartControl1.Legend.Orientation = Syncfusion.Windows.Forms.Chart.ChartOrientation.Horizontal;
            this.chartControl1.Legend.Position = Syncfusion.Windows.Forms.Chart.ChartDock.Top;
            this.chartControl1.Legend.Spacing = 0;
            this.chartControl1.Legend.Visible = ((bool)(resources.GetObject("chartControl1.Legend.Visible")));
            this.chartControl1.Name = "chartControl1";
            this.chartControl1.PrimaryXAxis.Title = "Measurement Number";
            this.chartControl1.PrimaryYAxis.Format = "E5";
            this.chartControl1.PrimaryYAxis.RoundingPlaces = 12;
            this.chartControl1.Title.Name = "Def_title";
            this.chartControl1.Title.Text = resources.GetString("chartControl1.Title.Text");
            this.chartControl1.Titles.Add(this.chartControl1.Title);
            this.chartControl1.ZoomIn = System.Windows.Forms.Keys.Prior;
            this.chartControl1.ZoomOut = System.Windows.Forms.Keys.Next;
            this.chartControl1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chartControl1_MouseMove);
            // 
            // CommissioningChartControl
            // 
            this.Controls.Add(this.chartControl1);
            this.Name = "CommissioningChartControl";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }
        #endregion
    }
}
