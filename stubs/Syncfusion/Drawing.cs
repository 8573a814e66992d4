// Stand-in for the Syncfusion.Drawing types the chart uses: BrushInfo (a plain or two-colour
// gradient fill) and GradientStyle.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Syncfusion.Drawing
{
    public enum GradientStyle
    {
        None,
        ForwardDiagonal,
        BackwardDiagonal
    }

    /// <summary>
    /// Describes how an area is filled: one colour, or a gradient from the fore to the back colour.
    /// </summary>
    public class BrushInfo
    {
        private readonly GradientStyle style;
        private readonly Color foreColor;
        private readonly Color backColor;

        public BrushInfo(Color color) : this(GradientStyle.None, color, color)
        {
        }

        public BrushInfo(GradientStyle style, Color foreColor, Color backColor)
        {
            this.style = style;
            this.foreColor = foreColor;
            this.backColor = backColor;
        }

        internal Color ForeColor
        {
            get { return foreColor; }
        }

        internal void Fill(Graphics g, Rectangle area)
        {
            if (area.Width <= 0 || area.Height <= 0 || (foreColor.A == 0 && backColor.A == 0))
            {
                return;
            }

            if (style == GradientStyle.None)
            {
                using (Brush brush = new SolidBrush(foreColor))
                {
                    g.FillRectangle(brush, area);
                }
                return;
            }

            float angle = style == GradientStyle.ForwardDiagonal ? 45f : 135f;
            using (Brush brush = new LinearGradientBrush(area, foreColor, backColor, angle))
            {
                g.FillRectangle(brush, area);
            }
        }
    }
}
