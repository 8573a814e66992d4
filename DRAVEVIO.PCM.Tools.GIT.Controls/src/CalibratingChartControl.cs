/*
 * Wraps a GITChartControl line chart in a user control whose constructor runs the designer setup
 * and then adds one default series, with the X axis fixed at 0–6 and the Y axis auto-ranged. A
 * caller then binds an IChartDataProvider, which replaces every series with the provider's own,
 * restyled as plain lines, and copies its axis titles. SetXAxisRange and SetXAxisRangeAuto switch
 * the X axis between a fixed and an automatic range. GetChartControlImage renders the chart into a
 * new bitmap. Mouse moves show point details in a tooltip, and a failure there is wrapped in
 * PCMToolException objects rather than thrown.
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
    public class CalibratingChartControl : UserControl
    {
        #region Events

        public event EventHandler Help;

        #endregion

        #region Designer Methods

        private System.ComponentModel.IContainer components;
        private GITChartControl chartControl1;
        private ToolTip calibratingToolTip;

        public CalibratingChartControl()
        {
            // InitializeComponent must run first because it creates chartControl1, which
            // InitializeChart dereferences.
            InitializeComponent();
            InitializeChart(false);
        }

        // InitializeChart configures the universal series of the chart

        /// <summary> 
        /// Initializes the chart series
        /// </summary>
        public void InitializeChart(bool clearSeriesFlag)
        {
            ChartSeries series1 = new ChartSeries();
            series1.Name = Dyn_Resources.DEFAULT_SERIES_TEXT;

            chartControl1.DesignTimeSeriesType = ChartSeriesType.Line;	//  Line Chart

            // With false, as the constructor passes, existing series are kept, so calling this
            // again with false adds a second default series beside them.
            if (clearSeriesFlag)
            {
                chartControl1.Series.Clear();
            }

            chartControl1.Series.Add(series1);

            chartControl1.PrimaryXAxis.ValueType = ChartValueType.Double;  // The XAxis contains numeric data
            chartControl1.PrimaryXAxis.RangeType = ChartAxisRangeType.Set;   // a specific range is used
            // The fixed range runs from 0 to 6 in steps of 1, giving ticks at 0, 1, …, 6.
            chartControl1.PrimaryXAxis.SetRange(new MinMaxInfo(0, 6, 1));
            chartControl1.PrimaryXAxis.LabelIntersectAction = ChartLabelIntersectAction.Hide;
            /*
             * By default Syncfusion chart set range automatically.It is the workaround that is requested by PCM designer.
             */
            chartControl1.PrimaryYAxis.RangeType = ChartAxisRangeType.Auto; // the YAxis range is calculated dynamically
            chartControl1.PrimaryYAxis.ForceZero = false;   // set to false so that the minimum value of the YAxis isn't necessarily zero
        }

        public void ClearChartSeries()
        {
            chartControl1.Series.Clear();
        }

        /// <summary> 
        /// Links the Chart to the dataprovider
        /// </summary>
        public void BindDataProviderToChart(IChartDataProvider dataProvider)
        {
            chartControl1.DesignTimeSeriesType = ChartSeriesType.Line;	//  Line Chart
            chartControl1.Series.Clear();
            // With an empty collection, the chart is left with no series and Indexed keeps its
            // earlier value; otherwise X values are plotted as given rather than by point index.
            if (dataProvider.SeriesCollection.Count > 0)
            {
                chartControl1.Indexed = false;

                for (int loopCount = 0; loopCount < dataProvider.SeriesCollection.Count; loopCount++)
                {
                    // The provider's series objects are restyled here before being added to the
                    // chart.
                    dataProvider.SeriesCollection[loopCount].Type = ChartSeriesType.Line;
                    dataProvider.SeriesCollection[loopCount].Style.DisplayShadow = false;
                    dataProvider.SeriesCollection[loopCount].Style.DisplayText = false;
                    chartControl1.Series.Add(dataProvider.SeriesCollection[loopCount]);
                }
            }
            // Titles are copied even when the provider has no series.
            chartControl1.PrimaryXAxis.Title = dataProvider.XAxisTitle;
            chartControl1.PrimaryYAxis.Title = dataProvider.YAxisTitle;
        }

        /// <summary>
        /// Gets the Chart Control Image.
        /// </summary>
        public Bitmap GetChartControlImage()
        {
            // The bitmap follows the chart's current size, so a zero width or height makes the
            // Bitmap constructor throw; the caller owns the returned bitmap and must dispose it.
            Bitmap chartControlBitmap = new Bitmap(chartControl1.Size.Width, chartControl1.Size.Height);
            chartControl1.DrawToBitmap(chartControlBitmap, new Rectangle(0, 0, chartControl1.Size.Width, chartControl1.Size.Height));

            return chartControlBitmap;
        }

        /// <summary>
        /// For the primary x axis maximum and minimum axis value must be specified
        /// </summary>
        public void SetXAxisRange(int min, int max, int interval)
        {
            // Values of min are split into ranges: above 15 nothing changes; 10 or below sets the
            // range from the arguments (min 3, max 9, interval 1 gives 3–9); exactly 15 switches
            // to auto; 11 to 14 leave the axis as it was.
            if (min > 15)
                return;
            if (min <= 10)
            {
                chartControl1.PrimaryXAxis.RangeType = ChartAxisRangeType.Set;
                chartControl1.PrimaryXAxis.Range = new MinMaxInfo(min, max, interval);
            }
            else if (min == 15)
                SetXAxisRangeAuto();
        }

        /// <summary>
        /// Setting the X Axis Range back to auto
        /// </summary>
        public void SetXAxisRangeAuto()
        {
            // ValueType is reset to Double together with Auto, so the automatic range is computed
            // over numeric X values.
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
                // Error and the full text under Debug, and is not rethrown, so a tooltip failure
                // does not escape the mouse event.
                chartControl1.SetToolTipToGITChart(chartControl1, calibratingToolTip, e);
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
            // The tooltip was created inside components, so disposing the container releases it;
            // the chart, as a child control, is handled by base.Dispose.
            if (disposing && (components != null))
            {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalibratingChartControl));
            this.calibratingToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // chartControl1
            // 
            this.chartControl1 = new GITChartControl();
            resources.ApplyResources(this.chartControl1, "chartControl1");
            this.chartControl1.BackInterior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.None, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent);
            this.chartControl1.ChartArea.AdjustPlotAreaMargins = Syncfusion.Windows.Forms.Chart.ChartSetMode.AutoSet;
            this.chartControl1.ChartArea.BackInterior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent);
            this.chartControl1.ChartAreaMargins = new Syncfusion.Windows.Forms.Chart.ChartMargins(0, 5, 10, 0);
            this.chartControl1.ChartInterior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.ForwardDiagonal, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent);
            this.chartControl1.ElementsSpacing = 2;
            this.chartControl1.EnableXZooming = true;
            this.chartControl1.EnableYZooming = true;
            this.chartControl1.KeyZoom = true;
            this.chartControl1.Legend.BackInterior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.FromArgb(203, 209, 226), System.Drawing.SystemColors.Window);
            this.chartControl1.Legend.Location = ((System.Drawing.Point)(resources.GetObject("chartControl1.Legend.Location")));
            this.chartControl1.Legend.Visible = ((bool)(resources.GetObject("chartControl1.Legend.Visible")));
            this.chartControl1.Name = "chartControl1";
            this.chartControl1.PrimaryXAxis.Title = "Measurement  Number";
            this.chartControl1.PrimaryYAxis.Format = "E5";
            this.chartControl1.PrimaryYAxis.RoundingPlaces = 12;
            this.chartControl1.PrimaryYAxis.Title = "Uncompensated  Impedance";
            this.chartControl1.Title.Name = "Def_title";
            this.chartControl1.Title.Text = resources.GetString("chartControl1.Title.Text");
            this.chartControl1.Titles.Add(this.chartControl1.Title);
            this.chartControl1.ZoomIn = System.Windows.Forms.Keys.Prior;
            this.chartControl1.ZoomOut = System.Windows.Forms.Keys.Next;
            this.chartControl1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chartControl1_MouseMove);
            // 
            // CalibratingChartControl
            // 
            this.Controls.Add(this.chartControl1);
            this.Name = "CalibratingChartControl";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }
        #endregion
    }
}
