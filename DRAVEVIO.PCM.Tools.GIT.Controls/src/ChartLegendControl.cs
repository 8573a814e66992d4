using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using DRAVEVIO.PCM.Utility.Exceptions;
using DRAVEVIO.PCM.Utility.Logging;

namespace DRAVEVIO.PCM.Tools.GIT.Controls
{
    /// <summary>
    /// Custom-painted legend strip. Each entry gets a slot of the same width holding a line glyph
    /// and its text.
    /// </summary>
    public class ChartLegendControl : Control
    {
        #region Variables

        /// <summary>
        /// Contains the Legend Collection structure.
        /// </summary>
        private Legend[] legendsList;

        /// <summary>
        /// Width of the single legend including the space.
        /// </summary>
        private int width = 95;
    
        /// <summary>
        /// Height of the legend control.
        /// </summary>
        private int height = 25;

        /// <summary>
        /// Stores the border color of the legend control.
        /// </summary>
        private Color borderColor = Color.Black;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor of Class
        /// </summary>
        public ChartLegendControl()
        {
            // Setting Size here already runs OnSizeChanged. With no legends, this turns width and
            // height into 93 and 23.
            Size = new Size(width, height);
            BackColor = Color.FromArgb(220, 220, 255);            
            // This style must be set for a transparent BackColor to be accepted.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // Double buffering, painting only in WM_PAINT and user painting together stop the
            // strip from flickering when it is redrawn.
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);           
        }

        #endregion

        #region Property Methods

        [Description("Border color of legend control")]
        public Color BorderColor
        {
            get
            {
                return borderColor;
            }
            set
            {
                borderColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// This property will read values from legend class.
        /// </summary>
        [Description("Collection of legends")]
        public Legend[] LegendsList
        {
            get
            {
                return legendsList;
            }
            set
            {                
                legendsList = value;
                UpdateSlotWidth();
                Invalidate();
            }
        }

        #endregion

        #region override functions

        /// <summary>
        /// This event will occur whenever redraw is performed for the control.
        /// </summary>
        /// <param name="e">It defines the parameters of the paint event.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                base.OnPaint(e);

                Graphics gl = e.Graphics;
                int leftOffset = 0;

                // Subtracting 1 keeps the right and bottom edges of the border inside the client
                // area, because DrawRectangle draws one pixel beyond the given width and height.
                Rectangle controlRectngl = new Rectangle(new Point(0, 0), new Size(ClientRectangle.Width - 1,
                        ClientRectangle.Height - 1));
                gl.DrawRectangle(new Pen(borderColor), controlRectngl);

                if (legendsList != null)
                {
                    foreach (Legend legend in legendsList)
                    {
                        Pen linePen = new Pen(legend.LineColor, legend.LineWidth);

                        if (legend.DashedStyle)
                        {
                            // Pattern: dash 3.5, gap 1, dash 1.5, gap 1. GDI+ multiplies each
                            // value by the pen width.
                            float[] dashValues = { 3.5f, 1.0f, 1.5f, 1.0f };
                            linePen.DashStyle = DashStyle.Custom;
                            linePen.DashPattern = dashValues;
                        }

                        // The glyph is two uprights, at offsets 10 and 30 within the slot, plus a
                        // diagonal joining them.
                        gl.DrawLine(linePen, new Point(leftOffset + 10, 4), new Point(leftOffset + 10, height - 2));
                        gl.DrawLine(linePen, new Point(leftOffset + 30, 4), new Point(leftOffset + 30, height - 3));
                        gl.DrawLine(linePen, new Point(leftOffset + 10, 4), new Point(leftOffset + 30, height - 3));                        
                        Brush brushColor = new SolidBrush(legend.LineTextColor);
                        Font fontStyle = new Font(FontFamily.GenericSansSerif, Font.SizeInPoints, FontStyle.Bold);
                        // Text starts 10 px left of the slot centre and is centred vertically.
                        // With a width of 95 the text starts at offset 37.
                        gl.DrawString(legend.LineText, fontStyle, brushColor, new PointF(leftOffset + (width / 2) - 10,
                                      height / 2 - (fontStyle.GetHeight() / 2)));
                        // Slots are placed left to right. The third entry starts at 2 × width.
                        leftOffset = leftOffset + width;
                        brushColor.Dispose();
                        fontStyle.Dispose();
                    }
                }
                else
                {
                    // With no legends assigned, one default entry is drawn using the control's
                    // Text. It uses the same blue 2 px line as a new Legend.
                    Pen linePen = new Pen(Color.Blue, 2.0f);

                    gl.DrawLine(linePen, new Point(10, 4), new Point(10, height - 2));
                    gl.DrawLine(linePen, new Point(30, 4), new Point(30, height - 3));
                    gl.DrawLine(linePen, new Point(10, 4), new Point(30, height - 3));
                    Brush brushColor = new SolidBrush(Color.Black);
                    Font fontStyle = new Font(FontFamily.GenericSansSerif, Font.SizeInPoints, FontStyle.Bold);
                    gl.DrawString(Text, fontStyle, brushColor, new PointF(width / 2 - 10, height / 2 - (fontStyle.GetHeight() / 2)));
                    brushColor.Dispose();
                    fontStyle.Dispose();
                }
            }
            catch (Exception er)
            {
                new PCMToolException(er.Message, Category.Error);
                new PCMToolException(er.ToString(), Category.Debug);
            }
        }

        /// <summary>
        /// This function will be evoked when there is any change in the size of control.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            try
            {
                base.OnSizeChanged(e);

                // Slot width is the control width shared among the entries, minus 2. For example,
                // 300 px with 3 legends gives 98.
                UpdateSlotWidth();

                height = Size.Height - 2;
                Invalidate();
            }
            catch (Exception er)
            {
                new PCMToolException(er.Message, Category.Error);
                new PCMToolException(er.ToString(), Category.Debug);
            }
        }
        #endregion

        public Bitmap GetChartControlLegendImage(List<Legend> legends, Size imageSize)
        {
            // The list is assigned before Size so that the resize below computes slot widths for
            // these entries.
            legendsList = legends.ToArray();
            Size = new Size(imageSize.Width, imageSize.Height); 
            UpdateSlotWidth();
            Bitmap chartControlLegendBitmap = new Bitmap(Size.Width, Size.Height);
            DrawToBitmap(chartControlLegendBitmap, new Rectangle(0, 0, imageSize.Width, imageSize.Height));
            return chartControlLegendBitmap;
        }

        /// <summary>
        /// Recomputes the slot width from the current control width and legend count.
        /// </summary>
        private void UpdateSlotWidth()
        {
            if (legendsList == null)
                width = Size.Width - 2;
            else if (legendsList.Length > 0)
                width = (Size.Width) / legendsList.Length - 2;
        }

        #region Designer Methods

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }



    /// <summary>
    /// Describes one legend entry. The defaults are black text and a solid blue line 2 px wide.
    /// </summary>
    public class Legend
    {
        #region Variables
        private string lineText = string.Empty;
        private Color lineTextColor = Color.Black;
        private Color lineColor = Color.Blue;
        private float lineWidth = 2.0f;
        private bool dashedStyle = false;
        #endregion

        #region Property Methods

        /// <summary>
        /// Line width of a legend
        /// </summary>
        [Description("Line width of a legend")]
        public float LineWidth
        {
            get { return lineWidth; }
            set { lineWidth = value; }
        }

        /// <summary>
        /// Color of line
        /// </summary>
        [Description("Line color of a legend")]
        public Color LineColor
        {
            get { return lineColor; }
            set { lineColor = value; }
        }

        /// <summary>
        /// To set whether the line is dashed style
        /// </summary>
        [Description("Whether line is dashed style in a legend")]
        public bool DashedStyle
        {
            get { return dashedStyle; }
            set { dashedStyle = value; }
        }

        /// <summary>
        /// Text Display for the legend
        /// </summary>
        [Description("Text of a legend")]
        [Localizable(true)]
        public string LineText
        {
            get { return lineText; }
            set { lineText = value; }
        }

        /// <summary>
        /// ForeColor for the legend's text
        /// </summary>
        [Description("Text color of a legend")]
        public Color LineTextColor
        {
            get { return lineTextColor; }
            set { lineTextColor = value; }
        }

        #endregion
    }
}
