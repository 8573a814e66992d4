// Stand-in for Syncfusion.Windows.Forms.Chart.ChartControl: a Control that keeps its series and
// paints them as plain lines in its plot area, with the axes, titles and legend its callers set.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;
using Syncfusion.Drawing;

namespace Syncfusion.Windows.Forms.Chart
{
    public class ChartControl : Control
    {
        private static readonly Color[] Palette = { Color.Blue, Color.Red, Color.Green, Color.Orange, Color.Purple, Color.Brown };

        private readonly ChartSeriesCollection series;
        private readonly ChartAxis primaryXAxis;
        private readonly ChartAxis primaryYAxis;
        private readonly ChartArea chartArea;
        private readonly ChartTitleCollection titles = new ChartTitleCollection();
        private readonly ChartLegend legend = new ChartLegend();
        private readonly ChartTitle title = new ChartTitle();
        private ChartMargins chartAreaMargins = new ChartMargins(0, 0, 0, 0);
        private double zoomFactorX = 1;
        private double zoomFactorY = 1;
        private bool indexed;
        private int updateCount;
        private ChartLayout lastLayout;

        public ChartControl()
        {
            series = new ChartSeriesCollection(this);
            primaryXAxis = new ChartAxis(this);
            primaryYAxis = new ChartAxis(this);
            chartArea = new ChartArea(this);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
        }

        public ChartSeriesCollection Series
        {
            get { return series; }
        }

        public ChartAxis PrimaryXAxis
        {
            get { return primaryXAxis; }
        }

        public ChartAxis PrimaryYAxis
        {
            get { return primaryYAxis; }
        }

        public ChartArea ChartArea
        {
            get { return chartArea; }
        }

        public ChartLegend Legend
        {
            get { return legend; }
        }

        public ChartTitle Title
        {
            get { return title; }
        }

        public ChartTitleCollection Titles
        {
            get { return titles; }
        }

        public ChartSeriesType DesignTimeSeriesType { get; set; }

        public BrushInfo BackInterior { get; set; }

        public BrushInfo ChartInterior { get; set; }

        public ChartMargins ChartAreaMargins
        {
            get { return chartAreaMargins; }
            set { chartAreaMargins = value ?? new ChartMargins(0, 0, 0, 0); OnSeriesChanged(this, EventArgs.Empty); }
        }

        public int ElementsSpacing { get; set; }

        /// <summary>
        /// EnableXZooming, EnableYZooming, KeyZoom, ZoomIn and ZoomOut are only stored in this
        /// stub. It handles no mouse or key input, so the view changes only through ZoomFactorX and
        /// ZoomFactorY. The library lets the user zoom with the mouse or the keys when these are
        /// set.
        /// </summary>
        public bool EnableXZooming { get; set; }

        public bool EnableYZooming { get; set; }

        /// <summary>Part of the X range shown: 1 shows all of it, 0.5 the first half.</summary>
        public double ZoomFactorX
        {
            get { return zoomFactorX; }
            set { zoomFactorX = value; OnSeriesChanged(this, EventArgs.Empty); }
        }

        public double ZoomFactorY
        {
            get { return zoomFactorY; }
            set { zoomFactorY = value; OnSeriesChanged(this, EventArgs.Empty); }
        }

        public bool KeyZoom { get; set; }

        public Keys ZoomIn { get; set; }

        public Keys ZoomOut { get; set; }

        /// <summary>When true, each point is placed at its position in the series instead of its X value.</summary>
        public bool Indexed
        {
            get { return indexed; }
            set { indexed = value; OnSeriesChanged(this, EventArgs.Empty); }
        }

        /// <summary>
        /// This is only stored and changes nothing in this stub's drawing.
        /// </summary>
        public bool ImprovePerformance { get; set; }

        /// <summary>Stops redrawing until the matching EndUpdate.</summary>
        public void BeginUpdate()
        {
            updateCount++;
        }

        public void EndUpdate()
        {
            if (updateCount > 0)
            {
                updateCount--;
            }
            OnSeriesChanged(this, EventArgs.Empty);
        }

        internal void OnSeriesChanged(object sender, EventArgs e)
        {
            lastLayout = null;
            if (updateCount > 0 || !IsHandleCreated)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(Invalidate));
            }
            else
            {
                Invalidate();
            }
        }

        protected override void OnResize(EventArgs e)
        {
            lastLayout = null;
            base.OnResize(e);
        }

        /// <summary>Positions and ranges of the last paint (or worked out now when there was none).</summary>
        internal ChartLayout GetLayout()
        {
            if (lastLayout == null)
            {
                using (Bitmap bitmap = new Bitmap(1, 1))
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    lastLayout = ComputeLayout(g);
                }
            }
            return lastLayout;
        }

        private List<ChartTitle> VisibleTitles()
        {
            List<ChartTitle> list = new List<ChartTitle>();
            if (title.Visible && !string.IsNullOrEmpty(title.Text))
            {
                list.Add(title);
            }
            foreach (ChartTitle item in titles.List)
            {
                if (!list.Contains(item) && item.Visible && !string.IsNullOrEmpty(item.Text))
                {
                    list.Add(item);
                }
            }
            return list;
        }

        private static string SeriesText(ChartSeries item)
        {
            return string.IsNullOrEmpty(item.Text) ? (item.Name ?? string.Empty) : item.Text;
        }

        private ChartLayout ComputeLayout(Graphics g)
        {
            ChartLayout layout = new ChartLayout();
            Rectangle area = ClientRectangle;
            int spacing = Math.Max(2, ElementsSpacing);
            int fontHeight = (int)Math.Ceiling(Font.GetHeight(g));
            int top = area.Top + spacing;
            int right = area.Right;

            using (Font titleFont = new Font(Font, FontStyle.Bold))
            {
                foreach (ChartTitle item in VisibleTitles())
                {
                    int height = (int)Math.Ceiling(g.MeasureString(item.Text, titleFont).Height);
                    layout.Titles.Add(new KeyValuePair<ChartTitle, Rectangle>(item, new Rectangle(area.Left, top, area.Width, height)));
                    top += height + spacing;
                }
            }

            if (legend.Visible && series.List.Count > 0)
            {
                List<int> widths = new List<int>();
                foreach (ChartSeries item in series.List)
                {
                    widths.Add(30 + (int)Math.Ceiling(g.MeasureString(SeriesText(item), Font).Width));
                }
                bool horizontal = legend.Orientation == ChartOrientation.Horizontal;
                int legendWidth = 0;
                foreach (int width in widths)
                {
                    legendWidth = horizontal ? legendWidth + width + legend.Spacing : Math.Max(legendWidth, width);
                }
                int legendHeight = horizontal ? fontHeight + 6 : (fontHeight + 2) * widths.Count + 4;
                Rectangle legendRect;
                if (legend.Position == ChartDock.Top)
                {
                    int left = legend.Alignment == ChartAlignment.Far ? area.Right - legendWidth - spacing : area.Left + (area.Width - legendWidth) / 2;
                    legendRect = new Rectangle(left, top, legendWidth, legendHeight);
                    top += legendHeight + spacing;
                }
                else
                {
                    int legendTop = legend.Alignment == ChartAlignment.Far ? area.Bottom - legendHeight - spacing : area.Top + (area.Height - legendHeight) / 2;
                    legendRect = new Rectangle(area.Right - legendWidth - spacing, legendTop, legendWidth, legendHeight);
                    right = legendRect.Left - spacing;
                }
                layout.Legend = legendRect;
                layout.LegendWidths = widths;
            }

            layout.Area = Rectangle.FromLTRB(area.Left + chartAreaMargins.Left, top + chartAreaMargins.Top, right - chartAreaMargins.Right, area.Bottom - chartAreaMargins.Bottom);

            double dxMin = double.MaxValue, dxMax = double.MinValue, dyMin = double.MaxValue, dyMax = double.MinValue;
            bool any = false;
            foreach (ChartSeries item in series.List)
            {
                for (int i = 0; i < item.Points.List.Count; i++)
                {
                    ChartPoint point = item.Points.List[i];
                    double x = indexed ? i : point.X;
                    double y = point.YValues[0];
                    if (double.IsNaN(y) || double.IsInfinity(y) || double.IsNaN(x) || double.IsInfinity(x))
                    {
                        continue;
                    }
                    any = true;
                    dxMin = Math.Min(dxMin, x);
                    dxMax = Math.Max(dxMax, x);
                    dyMin = Math.Min(dyMin, y);
                    dyMax = Math.Max(dyMax, y);
                }
            }

            AxisRange(primaryXAxis, any, dxMin, dxMax, zoomFactorX, out layout.XMin, out layout.XMax, out layout.XInterval);
            AxisRange(primaryYAxis, any, dyMin, dyMax, zoomFactorY, out layout.YMin, out layout.YMax, out layout.YInterval);

            int yLabelWidth = 0;
            for (int k = 0; k <= TickCount(layout.YMin, layout.YMax, layout.YInterval); k++)
            {
                string text = Label(primaryYAxis, layout.YMin + k * layout.YInterval, layout.YMax - layout.YMin);
                yLabelWidth = Math.Max(yLabelWidth, (int)Math.Ceiling(g.MeasureString(text, Font).Width));
            }
            int yTitleWidth = primaryYAxis.Title.Length > 0 ? fontHeight + spacing : 0;
            int xTitleHeight = primaryXAxis.Title.Length > 0 ? fontHeight + spacing : 0;
            int xLabelWidth = (int)Math.Ceiling(g.MeasureString(Label(primaryXAxis, layout.XMax, layout.XMax - layout.XMin), Font).Width);

            layout.Plot = Rectangle.FromLTRB(
                layout.Area.Left + yTitleWidth + yLabelWidth + 6,
                layout.Area.Top + fontHeight / 2,
                layout.Area.Right - xLabelWidth / 2 - 2,
                layout.Area.Bottom - xTitleHeight - fontHeight - 6);
            if (layout.Plot.Width < 1 || layout.Plot.Height < 1)
            {
                layout.Plot = new Rectangle(layout.Plot.Location, new Size(Math.Max(1, layout.Plot.Width), Math.Max(1, layout.Plot.Height)));
            }
            return layout;
        }

        private void AxisRange(ChartAxis axis, bool any, double dataMin, double dataMax, double zoom, out double min, out double max, out double interval)
        {
            if (axis.RangeType == ChartAxisRangeType.Set)
            {
                min = axis.Range.Min;
                max = axis.Range.Max;
                interval = axis.Range.Interval;
            }
            else
            {
                if (!any)
                {
                    dataMin = 0;
                    dataMax = 1;
                }
                if (axis.ForceZero)
                {
                    dataMin = Math.Min(dataMin, 0);
                    dataMax = Math.Max(dataMax, 0);
                }
                if (dataMax == dataMin)
                {
                    double pad = axis.ValueType == ChartValueType.DateTime ? 1.0 / 1440 : (dataMin == 0 ? 1 : Math.Abs(dataMin) * 0.1);
                    dataMin -= pad;
                    dataMax += pad;
                }
                if (axis.ValueType == ChartValueType.DateTime)
                {
                    min = dataMin;
                    max = dataMax;
                    interval = (max - min) / 5;
                }
                else
                {
                    interval = NiceStep((dataMax - dataMin) / 5);
                    min = Math.Floor(dataMin / interval) * interval;
                    max = Math.Ceiling(dataMax / interval) * interval;
                }
            }

            if (!(max > min))
            {
                max = min + 1;
            }
            double factor = Math.Max(0.05, Math.Min(1, zoom));
            if (factor < 1)
            {
                max = min + (max - min) * factor;
                interval *= factor;
            }
            if (!(interval > 0) || (max - min) / interval > 50)
            {
                interval = (max - min) / 5;
            }
        }

        private static double NiceStep(double raw)
        {
            double magnitude = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double fraction = raw / magnitude;
            double nice = fraction < 1.5 ? 1 : fraction < 3 ? 2 : fraction < 7 ? 5 : 10;
            return nice * magnitude;
        }

        private static int TickCount(double min, double max, double interval)
        {
            return (int)Math.Floor((max - min) / interval + 1e-9);
        }

        private static string Label(ChartAxis axis, double value, double span)
        {
            if (axis.ValueType == ChartValueType.DateTime)
            {
                if (value < -657435 || value > 2958465)
                {
                    return string.Empty;
                }
                // Date labels use fixed formats here and ignore the axis Format. A span over one
                // day (OLE dates count in days) gives day, month and time; a shorter span gives
                // the time of day. The library takes the date format from the axis.
                return DateTime.FromOADate(value).ToString(span > 1 ? "dd/MM HH:mm" : "HH:mm:ss", CultureInfo.CurrentCulture);
            }
            if (axis.Format.Length > 0)
            {
                return value.ToString(axis.Format, CultureInfo.CurrentCulture);
            }
            return Math.Round(value, Math.Max(0, Math.Min(15, axis.RoundingPlaces))).ToString(CultureInfo.CurrentCulture);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            ChartLayout layout = ComputeLayout(g);
            lastLayout = layout;

            if (BackInterior != null)
            {
                BackInterior.Fill(g, ClientRectangle);
            }

            using (Font titleFont = new Font(Font, FontStyle.Bold))
            using (StringFormat centered = new StringFormat { Alignment = StringAlignment.Center })
            {
                foreach (KeyValuePair<ChartTitle, Rectangle> item in layout.Titles)
                {
                    using (Brush brush = new SolidBrush(item.Key.ForeColor))
                    {
                        g.DrawString(item.Key.Text, titleFont, brush, item.Value, centered);
                    }
                }
            }

            if (layout.LegendWidths != null)
            {
                DrawLegend(g, layout);
            }

            if (chartArea.BackInterior != null)
            {
                chartArea.BackInterior.Fill(g, layout.Area);
            }
            if (ChartInterior != null)
            {
                ChartInterior.Fill(g, layout.Plot);
            }

            DrawAxes(g, layout);

            GraphicsState state = g.Save();
            g.SetClip(layout.Plot);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // Each series is drawn as a plain polyline through its points, whatever its Type; a
            // series with one point becomes a small square.
            for (int s = 0; s < series.List.Count; s++)
            {
                ChartSeries item = series.List[s];
                List<ChartPoint> points = item.Points.List;
                if (points.Count == 0)
                {
                    continue;
                }
                PointF[] pixels = new PointF[points.Count];
                for (int i = 0; i < points.Count; i++)
                {
                    pixels[i] = layout.ToPixelF(indexed ? i : points[i].X, points[i].YValues[0]);
                }
                using (Pen pen = SeriesPen(item, s))
                {
                    if (pixels.Length == 1)
                    {
                        g.DrawRectangle(pen, pixels[0].X - 1, pixels[0].Y - 1, 2, 2);
                    }
                    else
                    {
                        g.DrawLines(pen, pixels);
                    }
                }
            }
            g.Restore(state);
        }

        private static Pen SeriesPen(ChartSeries item, int index)
        {
            Color color = item.Style.Interior != null ? item.Style.Interior.ForeColor : Palette[index % Palette.Length];
            Pen pen = new Pen(color, Math.Max(1f, item.Style.Border.Width));
            Pen style = item.Style.GdipPen;
            if (style.DashStyle == DashStyle.Custom)
            {
                pen.DashPattern = style.DashPattern;
            }
            else
            {
                pen.DashStyle = style.DashStyle;
            }
            pen.DashCap = style.DashCap;
            return pen;
        }

        private void DrawLegend(Graphics g, ChartLayout layout)
        {
            Rectangle rect = layout.Legend;
            if (legend.BackInterior != null)
            {
                legend.BackInterior.Fill(g, rect);
            }
            int fontHeight = (int)Math.Ceiling(Font.GetHeight(g));
            int x = rect.Left;
            int y = rect.Top + 2;
            using (Brush textBrush = new SolidBrush(ForeColor))
            {
                for (int s = 0; s < series.List.Count; s++)
                {
                    using (Pen pen = SeriesPen(series.List[s], s))
                    {
                        g.DrawLine(pen, x + 4, y + fontHeight / 2, x + 24, y + fontHeight / 2);
                    }
                    g.DrawString(SeriesText(series.List[s]), Font, textBrush, x + 28, y);
                    if (legend.Orientation == ChartOrientation.Horizontal)
                    {
                        x += layout.LegendWidths[s] + legend.Spacing;
                    }
                    else
                    {
                        y += fontHeight + 2;
                    }
                }
            }
        }

        private void DrawAxes(Graphics g, ChartLayout layout)
        {
            Rectangle plot = layout.Plot;
            using (Pen gridPen = new Pen(Color.LightGray))
            using (Pen axisPen = new Pen(ForeColor))
            using (Brush textBrush = new SolidBrush(ForeColor))
            {
                float lastRight = float.MinValue;
                for (int k = 0; k <= TickCount(layout.XMin, layout.XMax, layout.XInterval); k++)
                {
                    double value = layout.XMin + k * layout.XInterval;
                    float x = layout.ToPixelF(value, layout.YMin).X;
                    g.DrawLine(gridPen, x, plot.Top, x, plot.Bottom);
                    g.DrawLine(axisPen, x, plot.Bottom, x, plot.Bottom + 3);
                    string text = Label(primaryXAxis, value, layout.XMax - layout.XMin);
                    SizeF size = g.MeasureString(text, Font);
                    float left = x - size.Width / 2;
                    if (primaryXAxis.LabelIntersectAction == ChartLabelIntersectAction.Hide && left < lastRight + 2)
                    {
                        continue;
                    }
                    g.DrawString(text, Font, textBrush, left, plot.Bottom + 4);
                    lastRight = left + size.Width;
                }

                float lastTop = float.MaxValue;
                for (int k = 0; k <= TickCount(layout.YMin, layout.YMax, layout.YInterval); k++)
                {
                    double value = layout.YMin + k * layout.YInterval;
                    float y = layout.ToPixelF(layout.XMin, value).Y;
                    g.DrawLine(gridPen, plot.Left, y, plot.Right, y);
                    g.DrawLine(axisPen, plot.Left - 3, y, plot.Left, y);
                    string text = Label(primaryYAxis, value, layout.YMax - layout.YMin);
                    SizeF size = g.MeasureString(text, Font);
                    float top = y - size.Height / 2;
                    if (primaryYAxis.LabelIntersectAction == ChartLabelIntersectAction.Hide && top + size.Height > lastTop - 1)
                    {
                        continue;
                    }
                    g.DrawString(text, Font, textBrush, plot.Left - 4 - size.Width, top);
                    lastTop = top;
                }

                g.DrawLine(axisPen, plot.Left, plot.Top, plot.Left, plot.Bottom);
                g.DrawLine(axisPen, plot.Left, plot.Bottom, plot.Right, plot.Bottom);

                using (StringFormat centered = new StringFormat { Alignment = StringAlignment.Center })
                {
                    int fontHeight = (int)Math.Ceiling(Font.GetHeight(g));
                    if (primaryXAxis.Title.Length > 0)
                    {
                        g.DrawString(primaryXAxis.Title, Font, textBrush, new RectangleF(plot.Left, layout.Area.Bottom - fontHeight - 1, plot.Width, fontHeight + 1), centered);
                    }
                    if (primaryYAxis.Title.Length > 0)
                    {
                        GraphicsState state = g.Save();
                        g.TranslateTransform(layout.Area.Left, plot.Top + plot.Height / 2f);
                        g.RotateTransform(-90);
                        g.DrawString(primaryYAxis.Title, Font, textBrush, new RectangleF(-plot.Height / 2f, 0, plot.Height, fontHeight + 1), centered);
                        g.Restore(state);
                    }
                }
            }
        }

        /// <summary>Where the parts of the chart lie and which value ranges the axes show.</summary>
        internal sealed class ChartLayout
        {
            internal readonly List<KeyValuePair<ChartTitle, Rectangle>> Titles = new List<KeyValuePair<ChartTitle, Rectangle>>();
            internal Rectangle Legend;
            internal List<int> LegendWidths;
            internal Rectangle Area;
            internal Rectangle Plot;
            internal double XMin, XMax, XInterval, YMin, YMax, YInterval;

            internal PointF ToPixelF(double x, double y)
            {
                double px = Plot.Left + (x - XMin) / (XMax - XMin) * Plot.Width;
                double py = Plot.Bottom - (y - YMin) / (YMax - YMin) * Plot.Height;
                return new PointF((float)Math.Max(-1e6, Math.Min(1e6, px)), (float)Math.Max(-1e6, Math.Min(1e6, py)));
            }

            internal Point ToPixel(double x, double y)
            {
                return Point.Round(ToPixelF(x, y));
            }
        }
    }
}
