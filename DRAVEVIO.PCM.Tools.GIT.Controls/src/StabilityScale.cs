using System;
using System.Drawing;

using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using DRAVEVIO.PCM.Utility.Exceptions;
using DRAVEVIO.PCM.Utility.Logging;

namespace DRAVEVIO.PCM.Tools.GIT.Controls
{
	/// <summary>
	/// Summary description for StabilityScale.
	/// </summary>
	public class StabilityScale : System.Windows.Forms.Control
	{
		/// <summary>
		/// This is the fill color of the scale
		/// </summary>
		private Color defaultFillColor=Color.FromArgb(255,128,128);
		/// <summary>
		///  The current value for the VerticalScale, in the range specified by the Minimum and Maximum properties.
		/// </summary>
		private float	value1	= 0;


		/// <summary>
		/// The amount to jump the current value of the control.
		/// </summary>
		private int step = 1;
		/// <summary>
		/// Margin from top and bottom of the scale
		/// </summary>
		private int TOPBOTTOMMARGIN=2;
		/// <summary>
		/// Pen to specify the lines and boundary.
		/// </summary>
		private Pen pen = new Pen(Brushes.Black);
		/// <summary>
		/// This is to set stabitity factor for scale
		/// </summary>
		private int stabilityFactor=10;
		private static int i;
		/// <summary>
		/// The color used to paint the scale.
		/// </summary>
		private Color fillColor ;
		private float val;

		/// <summary>
		/// Initializes a new instance of the StabilityScale class
		/// </summary>
		public StabilityScale()
		{
			// Starts at 80 by 250, which matches the MinimumSize enforced on every resize, so the
			// designer cannot shrink the gauge below the size the fixed label rectangle assumes.
			Size = new SizeF(80, 250).ToSize();
			this.FontChanged += new EventHandler(VerticalScale_FontChanged);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserPaint, true);
		}

		/// <summary>
		/// Handler of the VerticalScale FontChanged event for a StabilityScale, this method will be called when the the font of the control changes.
		/// </summary>
		/// <param name="sender">The object which raised the event.</param>
		/// <param name="e">Empty EventArgs.</param>
		private void VerticalScale_FontChanged(object sender, EventArgs e)
		{
			this.Invalidate();
		}

		/// <summary>
		/// This Method OnPaint.
		/// </summary>
		/// <param name="e">Paint Event Object.</param>
		protected override void OnPaint(PaintEventArgs e)
		{
            try
            {
                Graphics gr = e.Graphics;

                DrawBorder(gr);

                //Draw a horizontal line, this is the default value mark
                //the longer the y value of the start and end point, means that there is an increase in the scale property by lesser amount
                //the programmers might not know the real value, what they want to achieve
                //by adhering to this rule programmers can compute real value in their assemblys.
                val = (value1 * Height) / 200;
                // This is the centre mark for zero. It spans only the left fifth of the control,
                // which is the bar column used by DrawBorder and DrawStep.
                gr.DrawLine(pen, new PointF(1, Height / 2f), new PointF(Width / 5f - 2, Height / 2f));

                //Draw the lines signifying the threshold start drawing
                gr.DrawLine(pen, new PointF(Width / 10f + 3, Height / 2f + ((Height / 2f - TOPBOTTOMMARGIN)) * 2 * stabilityFactor / 100f),
                    new PointF(Width / 5f - 2, Height / 2f + (Height / 2f - TOPBOTTOMMARGIN) * 2 * stabilityFactor / 100f));

                gr.DrawLine(pen, new PointF(1, Height / 2f + (Height / 2f - TOPBOTTOMMARGIN) * 2 * stabilityFactor / 100f),
                    new PointF(Width / 10f - 4, Height / 2f + (Height / 2f - TOPBOTTOMMARGIN) * 2 * stabilityFactor / 100f));


                // These lines mirror the ones above, above the centre line, so the band is
                // symmetric about the zero mark.
                gr.DrawLine(pen, new PointF(Width / 10f + 3, Height / 2f - (Height / 2f - TOPBOTTOMMARGIN) * 2 * stabilityFactor / 100f),
                    new PointF(Width / 5f - 2, Height / 2f - (Height / 2f - TOPBOTTOMMARGIN) * 2 * stabilityFactor / 100f));

                gr.DrawLine(pen, new PointF(1, Height / 2f - (Height / 2f - TOPBOTTOMMARGIN) * 2 * stabilityFactor / 100f),
                    new PointF(Width / 10f - 4, Height / 2f - (Height / 2f - TOPBOTTOMMARGIN) * 2 * stabilityFactor / 100f));



                // Draw the string displaying the scale marks
                PointF pointF = new PointF((Width / 5f), (Size.Height) / 2f - Font.Height);
                SizeF sizeF = new SizeF(80, Height - 5);
                RectangleF rectangle = new RectangleF(pointF, sizeF);
                string scaleText = Dyn_Resources.STABILITYSCALE_STRING;

                gr.DrawString(scaleText, Font, Brushes.Black, rectangle);

                // A zero value draws no fill at all. Negative values still go to DrawStep, where a
                // negative val is caught by the minimum-fill clamp.
                if (value1 != 0)
                {
                    DrawStep(gr);
                }

            }
            catch (Exception ex)
            {
                new PCMToolException(ex.Message, Category.Error);
                new PCMToolException(ex.ToString(), Category.Info);
            }
		}

		/// <summary>
		/// Handler of the VerticalScale SizeChanged event for a StabilityScale.
		/// </summary>
		/// <param name="e">Empty EventArgs.</param>
		protected override void OnSizeChanged(EventArgs e)
		{
			//Call the parents onsize changed method.
			base.OnSizeChanged (e);
			// Re-applied on every resize so the control never gets smaller than its default size.
			MinimumSize = new Size(80, 250);
			return;
		}

		/// <summary>
		/// This Method is used to draw the fill portion on the Scale.
		/// </summary>
		/// <param name="g">Instance of the Graphic Provider.</param>
		protected void DrawStep(Graphics g)
		{
			LinearGradientBrush brush = null;

			try {
                float barWidth = Width / 5f - 6;
				
                // The fill is centred on the midline: it starts 2*val above the centre and extends
                // 2*val below it.
                float fillHeightFromTop = (Height / 2f) - (2 * val);
				float fillHeightFromVMidPoint=2*val;
                float fillHeightFromBottom = 2 * val;

                // Small and negative values are clamped to a 7 pixel band of 3.5 pixels on each
                // side of the centre, so a non-zero value always shows a visible sliver.
                if (fillHeightFromVMidPoint <= 3.5f)
                {
                    fillHeightFromTop = (Height / 2f) - 3.5f;
                    fillHeightFromVMidPoint = fillHeightFromBottom = 3.5f;
                }
				RectangleF rect = new RectangleF(3,fillHeightFromTop,barWidth,fillHeightFromVMidPoint + fillHeightFromBottom);
                
				// An angle of 0 makes the gradient horizontal, running across the bar width from
				// White to FillColor. FillColor has no initial value here, so until it is set the
				// fill blends toward the default Color.
				brush = new LinearGradientBrush(rect, Color.White ,FillColor, 0f);
				//Colors to paint from top to center of the VerticalScale
				float[]	factors1 = {0.1F, 1.0F, 1.0F,1F,1.0F, .85F, 0.1F};
				//Color postions of the colors in the above array.
				float[]	positions1 = {0.0F, 0.2F, 0.5F,0.5F,0.5F,0.8F,1.0F};
				// The Factors and Positions arrays must be the same length. Positions must start
				// at 0 and end at 1, or GDI+ rejects the blend.
				Blend myBlend = new Blend();
				myBlend.Factors = factors1;
				myBlend.Positions = positions1;
				brush.Blend=myBlend;

                // Guards FillRectangle against a non-positive height.
                if (rect.Height > 0) { g.FillRectangle(brush, rect); }
			
			}
			finally {
				if(brush != null)
					brush.Dispose();
			}
			
		}
		
		/// <summary>
		/// This Method is used to draw the VerticalScale border.
		/// </summary>
		/// <param name="g">Instance of the GDI provider for this Control.</param>
		protected void DrawBorder(Graphics g)
		{
			//calculate the Width for 20% of actual Width of scaling control
			int rw=ClientRectangle.Width/5;
			// This is the full client height, unlike VerticalScale, which leaves half a font
			// height for end labels.
			int vRulerLimit = ClientRectangle.Height;

			//Define various points for drawing scaling borders using 
			Point[] p3 = new Point[13]{new Point(1, 2), new Point(2, 1), new Point(3, 0)
										  , new Point(rw - 4, 0), new Point(rw - 3, 1), new Point(rw - 2, 2), new Point(rw -2, vRulerLimit - 3)
										  , new Point(rw -3, vRulerLimit - 2), new Point(rw -4, vRulerLimit - 1), new Point(3, vRulerLimit - 1)
										  , new Point(2, vRulerLimit - 2), new Point(1, vRulerLimit - 3), new Point(1, 2)};

			
			// The light gray inner top edge gives a highlight just inside the black outline.
			Point[] p4 = new Point[6]{new Point(2, 2), new Point(3, 1), new Point(4, 1), new Point(rw-5, 1), new Point(rw-4, 1)
										 , new Point(rw-3, 2)};

			//Draw curve p3 using Black Pen and the specified tension.It uses the Alias rendering mode meaning the borders are sharp(smooth).
			g.DrawCurve(new Pen( Brushes.Black, 1.0f),p3 , 0);
			//Draw curve p4 using LightGray Pen and the specified tension.It uses the Alias rendering mode meaning the borders are sharp(smooth).
			g.DrawCurve(new Pen( Brushes.LightGray, 1.0f),p4 , 0);
			//Draw line to block the rendering problem on the border surronding the VerticalScale.
			g.DrawLine(new Pen( Brushes.LightGray, 1.0f), 2, 2, 2, vRulerLimit - 3);
		}
		/// <summary>
		/// Specifies the default fill color for the control.
		/// </summary>
		[Description("This is the fill color of the scale")]
		public Color DefaultFillColor
		{
			get{return defaultFillColor;}
			set
			{
				defaultFillColor=value;
				this.Invalidate();
			}
		}
		
		/// <summary>
		/// Used to set and get the color used to paint the scale
		/// </summary>
		public Color FillColor
		{
			get{return this.fillColor;}
			set
			{
				this.fillColor=value;
				this.Invalidate();
			}
		}
		/// <summary>
		/// The current value for the VerticalScale, in the range specified by the Minimum and Maximum properties.
		/// </summary>
		[Description("The current value for the VerticalScale, in the range specified by the Minimum and Maximum properties.")]
		public float Value
		{
			get
			{
				return this.value1;
			}
			set
			{
				this.value1 = value;
				this.Invalidate();
			}
		}
		/// <summary>
		/// The amount to jump the current value of the control.
		/// </summary>
		[Description("The amount to jump the current value of the control.")]
		public int Step { get => step; set { step = value; Invalidate(); } }
		
		/// <summary>
		///The threshold margin value from the center of the scale
		/// </summary>
		[Description("This is to set stabitity factor for scale")]
		public int StabilityFactor { get => stabilityFactor; set => stabilityFactor = value; }
		
	}
}
