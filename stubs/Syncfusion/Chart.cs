// Stand-in for the Syncfusion.Windows.Forms.Chart data types the tool uses: series, points,
// styles, axes, the chart area, title, legend and their enums. ChartControl.cs holds the control.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Drawing;

namespace Syncfusion.Windows.Forms.Chart
{
    /// <summary>
    /// Only Line is offered here, and ChartControl in this stub draws every series as a line
    /// whatever its Type, while the library's enum has many more chart types, each drawn in its own
    /// way.
    /// </summary>
    public enum ChartSeriesType { Line }

    public enum ChartValueType { Double, DateTime }

    public enum ChartAxisRangeType { Auto, Set }

    public enum ChartLabelIntersectAction { None, Hide }

    public enum ChartSetMode { AutoSet }

    /// <summary>
    /// The library also has a Near alignment; the stub's layout centres the legend for any value
    /// other than Far.
    /// </summary>
    public enum ChartAlignment { Center, Far }

    public enum ChartOrientation { Vertical, Horizontal }

    /// <summary>
    /// The library can also dock at the left and bottom; the stub's layout puts the legend at the
    /// right for any value other than Top.
    /// </summary>
    public enum ChartDock { Right, Top }

    /// <summary>An axis range: minimum, maximum and the step between labels.</summary>
    public class MinMaxInfo
    {
        public MinMaxInfo(double min, double max, double interval)
        {
            Min = min;
            Max = max;
            Interval = interval;
        }

        internal double Min { get; private set; }
        internal double Max { get; private set; }
        internal double Interval { get; private set; }
    }

    /// <summary>Space in pixels kept free around the chart area.</summary>
    public class ChartMargins
    {
        public ChartMargins(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        internal int Left { get; private set; }
        internal int Top { get; private set; }
        internal int Right { get; private set; }
        internal int Bottom { get; private set; }
    }

    /// <summary>One point: an X value (a DateTime is kept as its OLE automation date) and Y values.</summary>
    public class ChartPoint
    {
        public ChartPoint(double x, double y)
        {
            X = x;
            YValues = new double[] { y };
        }

        public ChartPoint(DateTime x, double y) : this(x.ToOADate(), y)
        {
        }

        public double X { get; set; }

        public double[] YValues { get; set; }

        public DateTime DateX
        {
            get { return DateTime.FromOADate(X); }
        }
    }

    /// <summary>The points of one series; a change redraws the charts that show the series.</summary>
    public class ChartPointIndexer
    {
        private readonly List<ChartPoint> points = new List<ChartPoint>();
        private readonly ChartSeries owner;

        internal ChartPointIndexer(ChartSeries owner)
        {
            this.owner = owner;
        }

        internal List<ChartPoint> List
        {
            get { return points; }
        }

        public void Add(ChartPoint point)
        {
            points.Add(point);
            owner.RaiseChanged();
        }

        public void Clear()
        {
            points.Clear();
            owner.RaiseChanged();
        }
    }

    public class ChartLineInfo
    {
        private float width = 1f;

        public float Width
        {
            get { return width; }
            set { width = value; }
        }
    }

    /// <summary>How a series is drawn: Interior gives the line colour, Border.Width its width,
    /// GdipPen its dash pattern.</summary>
    public class ChartStyleInfo
    {
        private readonly ChartLineInfo border = new ChartLineInfo();
        private readonly Pen gdipPen = new Pen(Color.Black);

        /// <summary>
        /// DisplayShadow and DisplayText are only stored: the stub draws no shadow and no point
        /// labels, while the library draws them when they are set.
        /// </summary>
        public bool DisplayShadow { get; set; }

        public bool DisplayText { get; set; }

        public BrushInfo Interior { get; set; }

        public ChartLineInfo Border
        {
            get { return border; }
        }

        public Pen GdipPen
        {
            get { return gdipPen; }
        }
    }

    public class ChartSeries
    {
        private readonly ChartPointIndexer points;
        private readonly ChartStyleInfo style = new ChartStyleInfo();

        public ChartSeries()
        {
            points = new ChartPointIndexer(this);
        }

        internal event EventHandler Changed;

        public string Name { get; set; }

        public string Text { get; set; }

        public ChartSeriesType Type { get; set; }

        public ChartStyleInfo Style
        {
            get { return style; }
        }

        public ChartPointIndexer Points
        {
            get { return points; }
        }

        internal void RaiseChanged()
        {
            EventHandler handler = Changed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>The series a chart shows.</summary>
    public class ChartSeriesCollection
    {
        private readonly List<ChartSeries> series = new List<ChartSeries>();
        private readonly ChartControl owner;

        internal ChartSeriesCollection(ChartControl owner)
        {
            this.owner = owner;
        }

        internal List<ChartSeries> List
        {
            get { return series; }
        }

        public void Add(ChartSeries item)
        {
            series.Add(item);
            item.Changed += owner.OnSeriesChanged;
            owner.OnSeriesChanged(this, EventArgs.Empty);
        }

        public void Clear()
        {
            foreach (ChartSeries item in series)
            {
                item.Changed -= owner.OnSeriesChanged;
            }
            series.Clear();
            owner.OnSeriesChanged(this, EventArgs.Empty);
        }
    }

    public class ChartAxis
    {
        private readonly ChartControl owner;
        private ChartValueType valueType;
        private ChartAxisRangeType rangeType;
        private MinMaxInfo range = new MinMaxInfo(0, 1, 0.2);
        private string title = string.Empty;
        private string format = string.Empty;
        private int roundingPlaces = 2;

        internal ChartAxis(ChartControl owner)
        {
            this.owner = owner;
        }

        public ChartValueType ValueType
        {
            get { return valueType; }
            set { valueType = value; owner.OnSeriesChanged(this, EventArgs.Empty); }
        }

        public ChartAxisRangeType RangeType
        {
            get { return rangeType; }
            set { rangeType = value; owner.OnSeriesChanged(this, EventArgs.Empty); }
        }

        public MinMaxInfo Range
        {
            get { return range; }
            set { range = value; owner.OnSeriesChanged(this, EventArgs.Empty); }
        }

        public void SetRange(MinMaxInfo value)
        {
            Range = value;
        }

        public ChartLabelIntersectAction LabelIntersectAction { get; set; }

        public bool ForceZero { get; set; }

        public string Title
        {
            get { return title; }
            set { title = value ?? string.Empty; owner.OnSeriesChanged(this, EventArgs.Empty); }
        }

        public string Format
        {
            get { return format; }
            set { format = value ?? string.Empty; }
        }

        public int RoundingPlaces
        {
            get { return roundingPlaces; }
            set { roundingPlaces = value; }
        }
    }

    /// <summary>The area holding the axes and the plot; converts between pixels and values.</summary>
    public class ChartArea
    {
        private readonly ChartControl owner;

        internal ChartArea(ChartControl owner)
        {
            this.owner = owner;
        }

        public ChartSetMode AdjustPlotAreaMargins { get; set; }

        public BrushInfo BackInterior { get; set; }

        /// <summary>The plot rectangle, in the chart's client coordinates.</summary>
        public Rectangle RenderBounds
        {
            get { return owner.GetLayout().Plot; }
        }

        public ChartPoint GetValueByPoint(Point point)
        {
            ChartControl.ChartLayout layout = owner.GetLayout();
            Rectangle plot = layout.Plot;
            double x = layout.XMin + (point.X - plot.Left) * (layout.XMax - layout.XMin) / Math.Max(1, plot.Width);
            double y = layout.YMin + (plot.Bottom - point.Y) * (layout.YMax - layout.YMin) / Math.Max(1, plot.Height);
            return new ChartPoint(x, y);
        }

        public Point GetPointByValue(ChartPoint value)
        {
            ChartControl.ChartLayout layout = owner.GetLayout();
            return layout.ToPixel(value.X, value.YValues[0]);
        }
    }

    /// <summary>A part docked on the chart (title, legend); the chart draws it from its properties.</summary>
    public class ChartDockControl : Control
    {
    }

    public class ChartTitle : ChartDockControl
    {
    }

    public class ChartTitleCollection
    {
        private readonly List<ChartTitle> titles = new List<ChartTitle>();

        internal List<ChartTitle> List
        {
            get { return titles; }
        }

        public void Add(ChartTitle title)
        {
            titles.Add(title);
        }
    }

    /// <summary>Lists the series names with their line colours.</summary>
    public class ChartLegend : ChartDockControl
    {
        public bool IsWindowLess { get; set; }

        public BrushInfo BackInterior { get; set; }

        public ChartAlignment Alignment { get; set; }

        public ChartOrientation Orientation { get; set; }

        public ChartDock Position { get; set; }

        public int Spacing { get; set; }
    }
}
