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
	/// This control can be used to draw a scale with specified values.
	/// </summary>
	public class VerticalScale : System.Windows.Forms.Control
	{
		/// <summary>
		/// This is the fill color of the scale
		/// </summary>
		private Color fillColor=Color.Red;
		/// <summary>
		///  The current value for the VerticalScale, in the range specified by the Minimum and Maximum properties.
		/// </summary>
		private double	value1	= 0;
		/// <summary>
		/// The lower bound of the range this VerticalScale is working with.
		/// </summary>
		private int	minimum	= 0;
		/// <summary>
		///  The uppper bound of the range this VerticalScale is working with.
		/// </summary>
		private int	maximum	= 100;
		/// <summary>
		/// Show maximum level in scale, if true
		/// </summary>
		private bool showMaxLevel;
		/// <summary>
		/// Show minimum level in scale, if true
		/// </summary>
		private bool showMinLevel;
		/// <summary>
		/// The amount to jump the current value of the control.
		/// </summary>
		private int step = 1;
		/// <summary>
		/// This is a collection of name and position to be specified on scale.
		/// </summary>
		private Level[] levelsList ;
		/// <summary>
		/// Margin from top and bottom of the scale
		/// </summary>
		private int TOPBOTTOMMARGIN=2;
		/// <summary>
		/// Pen to specify the lines and boundary.
		/// </summary>
		private Pen pen = new Pen(Brushes.Blue);
		/// <summary>
		/// This is type of scale
		/// </summary>
		private Scale scaleType;
		/// <summary>
		/// Scale multiplier 
		/// </summary>
		private const float	MULTIPLIER		= 27.8f;

		/// <summary>
		/// Types of scale: Linear or logarithmic.
		/// </summary>
		public enum Scale {Linear, Logarithmic}

		/// <summary>
		/// Initializes a new instance of the VerticalScale class
		/// </summary>
		public VerticalScale()
		{
			// The default height leaves room for the half-font-height margins at the top and
			// bottom used by DrawBorder.
			Size = new SizeF(90, 150).ToSize();
			this.FontChanged += new EventHandler(VerticalScale_FontChanged);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserPaint, true);

		}

		/// <summary>
		/// Handler of the VerticalScale FontChanged event for a VerticalScale, this method will be called when the the font of the control changes.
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
				float drawHeightFactor = 0f;
				double		fillHeight	= 0;

				// An equal minimum and maximum would make the linear divisor zero, so only the
				// border is drawn.
				if (maximum == minimum)
				{
					return;
				}

				if (showMaxLevel)
					gr.DrawString(Maximum.ToString(), Font, Brushes.Blue, new PointF(Width / 5 + 5, 0));
				
				if (showMinLevel)
					gr.DrawString(Minimum.ToString(), Font, Brushes.Blue, new PointF(Width / 5 + 5, Size.Height - Font.Height));

				switch(this.scaleType)
				{
					case Scale.Linear:
						// The two Font.Height/2 terms cancel, so this is pixels per unit: (Height
						// - 2 - Font.Height + 1) / (maximum - minimum). With Height 150,
						// Font.Height 13 and a range of 0 to 100, that is 136/100 = 1.36.
						drawHeightFactor = (float)(Size.Height - TOPBOTTOMMARGIN - Font.Height + 1) / (float)(maximum - Font.Height / 2 - minimum + Font.Height / 2);
						// Value is measured from minimum, the same as the marks.
						fillHeight = (Height - TOPBOTTOMMARGIN - Font.Height + 1) * (value1 - minimum) / (maximum - Font.Height / 2 - minimum + Font.Height / 2);
						
						if (this.levelsList != null)
						{
							foreach(Level l in levelsList)
							{
								// Marks are measured up from the bottom, less half a font height,
								// so that they line up with the border's bottom inset.
								gr.DrawLine(pen, new PointF(Width / 5, Size.Height - (l.Position - minimum) * drawHeightFactor - Font.Height / 2), 
									new PointF(Width / 5 + 5, Size.Height - (l.Position - minimum) * drawHeightFactor - Font.Height / 2));
								if (l.ShowPositionValue)
								{
										gr.DrawString(l.Position.ToString(), Font, Brushes.Blue, 
										new PointF(Width / 5 + 5, Size.Height - (l.Position - minimum) * drawHeightFactor - Font.Height / 2 - Font.Height / 2));
										gr.DrawString(l.Name, Font, Brushes.Blue, new PointF(Width / 5 + 20, Size.Height - (l.Position - minimum) * drawHeightFactor - Font.Height / 2 - Font.Height / 2));
								}

								else
										gr.DrawString(l.Name, Font, Brushes.Blue, new PointF(Width / 5 + 5, Size.Height - (l.Position - minimum) * drawHeightFactor - Font.Height / 2 - Font.Height / 2));
								}
						}

						// The fill is drawn whether or not levelsList is set.
						if (fillHeight != 0)
							DrawStep(gr, fillHeight, FillColor);
						break;

					case Scale.Logarithmic:
						// The log axis maps position p to MULTIPLIER * (1 + log10 p). With a
						// maximum of 100 the full span is 27.8 * 3 = 83.4 units, and 0.1 maps to
						// 0.
						drawHeightFactor = (Size.Height - TOPBOTTOMMARGIN - Font.Height + 1) / (float)(MULTIPLIER * (1 + Math.Log10((double)maximum)) - Font.Height / 2 - minimum + Font.Height / 2);
						
						// Values at or below 0.1 would map to zero or negative heights, so any
						// non-zero value in that range gets a fixed 5 pixel stub.
						if (value1 > 0.1)
							fillHeight = (Height - TOPBOTTOMMARGIN - Font.Height + 1) * MULTIPLIER * (1 + Math.Log10(value1)) / (MULTIPLIER * (1 + Math.Log10((double)maximum)) - Font.Height / 2 - minimum + Font.Height / 2);
						else if(value1!=0 && value1<=0.1)
							fillHeight=5;

						if (levelsList != null)
						{
							foreach(Level l in levelsList)
							{
								// Each level Position must be greater than 0, since log10 of 0 or
								// a negative number yields an infinite or NaN coordinate.
								gr.DrawLine(pen, new PointF(Width / 5, Size.Height - MULTIPLIER * (1 + (float)Math.Log10((double)l.Position)) * drawHeightFactor - Font.Height / 2), 
									new PointF(Width / 5 + 5, Size.Height - MULTIPLIER * (1 + (float)Math.Log10((double)l.Position)) * drawHeightFactor - Font.Height / 2));

								if (l.ShowPositionValue)
								{
									gr.DrawString(l.Position.ToString(), Font, Brushes.Blue, 
										new PointF(Width / 5 + 5, Size.Height - MULTIPLIER * (1 + (float)Math.Log10((double)l.Position)) * drawHeightFactor - Font.Height / 2 - Font.Height / 2));
									gr.DrawString(l.Name, Font, Brushes.Blue, new PointF(Width / 5 + 20, Size.Height - MULTIPLIER * (1 + (float)Math.Log10((double)l.Position)) * drawHeightFactor - Font.Height / 2 - Font.Height / 2));
								}

								else
									gr.DrawString(l.Name, Font, Brushes.Blue, new PointF(Width / 5 + 5, Size.Height - MULTIPLIER * (1 + (float)Math.Log10((double)l.Position)) * drawHeightFactor - Font.Height / 2 - Font.Height / 2));
							}

						}

						if (fillHeight != 0)
							DrawStep(gr, fillHeight, FillColor);

						break;
				}
			}
			catch (Exception ex)
			{
				new PCMToolException(ex.Message, Category.Error);
				new PCMToolException(ex.ToString(), Category.Info);
			}
		}


		/// <summary>
		/// This Method is used to draw the filled portion on the VerticalScale.
		/// </summary>
		/// <param name="g">Instance of the Graphic Provider.</param>
		/// <param name="fillHeight">Height of the filled portion.</param>
		/// <param name="fillColour">Color used to fill the portion.</param>
		protected void DrawStep(Graphics g, double fillHeight,Color fillColour)
		{
			LinearGradientBrush	brush	= null;

			try
			{
				// Heights below 1 pixel after truncation are skipped, which avoids a zero-height
				// gradient rectangle.
				if (((int)fillHeight) != 0)
				{
					// The fill grows up from the bottom inset of half a font height, which matches
					// where the level marks are placed.
					Rectangle rect = new Rectangle(3, (int)(Height - Font.Height / 2 - fillHeight), Width / 5 - 6, (int)fillHeight);
			
					brush = new LinearGradientBrush(rect, Color.White ,fillColour, 0f);


					//Colors to paint from top to center of the VerticalScale
					float[]	factors1 = {0.1F, 1.0F, 1.0F,1F,1.0F, .85F, 0.1F};
					//Color postions of the colors in the above array.
					float[]	positions1 = {0.0F, 0.2F, 0.5F,0.5F,0.5F,0.8F,1.0F};
					Blend myBlend = new Blend();
					myBlend.Factors = factors1;
					myBlend.Positions = positions1;
					brush.Blend=myBlend;
					
					g.FillRectangle(brush, rect);
				}
			}
			finally
			{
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
			// Half a font height is reserved at the top and bottom so that the minimum and maximum
			// labels can centre on the bar ends.
			int vRulerLimit = ClientRectangle.Height-Font.Height/2;

			//Define various points for drawing scaling borders using 
			Point[] p3 = new Point[13]{new Point(1, 2 + Font.Height / 2), new Point(2, 1 + Font.Height / 2), new Point(3, Font.Height / 2)
										  , new Point(rw - 4, Font.Height / 2), new Point(rw - 3, 1 + Font.Height / 2), new Point(rw - 2, 2 + Font.Height / 2), new Point(rw - 2, vRulerLimit - 3)
										  , new Point(rw - 3, vRulerLimit - 2), new Point(rw - 4, vRulerLimit - 1), new Point(3, vRulerLimit - 1)
										  , new Point(2, vRulerLimit - 2), new Point(1, vRulerLimit - 3), new Point(1, 2 + Font.Height / 2)};

			
			Point[] p4 = new Point[6]{new Point(2, 2 + Font.Height / 2), new Point(3, 1 + Font.Height / 2), new Point(4, 1 + Font.Height / 2), new Point(rw-5, 1 + Font.Height / 2), new Point(rw-4, 1 + Font.Height / 2)
										 , new Point(rw-3, 2 + Font.Height / 2)};

			//Draw curve p3 using DarkSlateGray Pen and the specified tension.It uses the Alias rendering mode meaning the borders are sharp(smooth).
			g.DrawCurve(new Pen( Brushes.DarkSlateGray, 1.0f),p3 , 0);
			//Draw curve p4 using LightGray Pen and the specified tension.It uses the Alias rendering mode meaning the borders are sharp(smooth).
			g.DrawCurve(new Pen( Brushes.LightGray, 1.0f),p4 , 0);
			//Draw line to block the rendering problem on the border surronding the VerticalScale.
			g.DrawLine(new Pen( Brushes.LightGray, 1.0f), 2, 2 + Font.Height / 2, 2, vRulerLimit - 10 +Font.Height / 2);
		}			
		
		/// <summary>
		/// Increments the Value property by the amount specified in the Step property see <see cref="Step"/>. Repaints the VerticalScale to reflect the new value.
		/// </summary>
		public void MoveForward()
		{
			// The check happens before stepping, so Value can overshoot Maximum by up to Step
			// minus 1.
			if(this.value1 < this.maximum)
			{
				this.value1 += this.step;
				this.Invalidate();
			}
		}
		
		/// <summary>
		/// Decrements the Value property by the amount specified in the Step property see <see cref="Step"/>. Repaints the VerticalScale to reflect the new value.
		/// </summary>
		public void MoveBack()
		{
			// The check happens before stepping, so Value can drop below Minimum by up to Step
			// minus 1.
			if(this.value1 > this.minimum)
			{
				this.value1 -= this.step;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Used to set and get the color used to paint the scale
		/// </summary>
		[Description("This is the fill color of the scale")]
		public Color FillColor
		{
			get{	return fillColor;	}
			set
			{
				fillColor=value;
				this.Invalidate();
			}
		}
		/// <summary>
		/// The current value for the VerticalScale, in the range specified by the Minimum and Maximum properties.
		/// </summary>
		[Description("The current value for the VerticalScale, in the range specified by the Minimum and Maximum properties.")]
		public double Value
		{
			get{	return value1;	}
			set
			{
				// Unlike MoveForward and MoveBack, this setter rejects out-of-range values with an
				// exception instead of clamping them.
				if(value < this.minimum)
					throw new System.ArgumentException("'" + value.ToString() + "' is not a valid value for 'Value'.\n'Value' must be between 'Minimum' and 'Maximum'.");
				if(value > this.maximum)
					throw new System.ArgumentException("'" + value.ToString() + "' is not a valid value for 'Value'.\n'Value' must be between 'Minimum' and 'Maximum'.");

				this.value1 = value;
				this.Invalidate();
			}
		}
		/// <summary>
		/// Gets or Sets the smallest possible value for a VerticalScale Value.
		/// </summary>
		[Description("The lower bound of the range this VerticalScale is working with.")]
		public int Minimum
		{
			get
			{
				return this.minimum;
			}
			set
			{
				this.minimum = value;
				// Raising Minimum drags Maximum and Value along, so minimum <= maximum always
				// holds after this setter.
				if(this.minimum > this.maximum) this.maximum = this.minimum;
				if(this.minimum > this.value1) this.value1 = this.minimum;
				this.Invalidate();
			}
		}
		/// <summary>
		/// Gets or Sets the largest possible value for a VerticalScale Value.
		/// </summary>
		[Description("The uppper bound of the range this VerticalScale is working with.")]
		public int Maximum
		{
			get{return this.maximum;}
			set
			{
				this.maximum = value;
				// Lowering Maximum clamps Value first and then Minimum, which keeps the range
				// ordered.
				if(this.maximum < this.value1) this.value1 = maximum;
				if(this.maximum < this.minimum) this.minimum = maximum;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Show maximum level in scale, if true
		/// </summary>
		[Description("Show maximum level in scale, if true")]
		public bool ShowMaxLevel
		{
			get{	return showMaxLevel;	}
			set
			{
				showMaxLevel = value;
				this.Invalidate();
			}
		}
		/// <summary>
		/// Show minimum level in scale, if true
		/// </summary>
		[Description("Show minimum level in scale, if true")]
		public bool ShowMinLevel
		{
			get{	return showMinLevel;	}
			set
			{
				showMinLevel = value;
				this.Invalidate();
			}
		}


		/// <summary>
		/// The amount to jump the current value of the control.
		/// </summary>
		[Description("The amount to jump the current value of the control.")]
		public int Step { get => step; set { step = value; Invalidate(); } }
		
		/// <summary>
		/// Collection of name and position to specify on scale.
		/// </summary>
		[Description("This is a collection of name and position to be specified on scale.")]
		public Level[] LevelsList { get => levelsList; set { levelsList = value; Invalidate(); } }
		
		/// <summary>
		/// This is type of scale
		/// </summary>
		[Description("This is type of scale")]
		public Scale ScaleType { get => scaleType; set { scaleType = value; Invalidate(); } }
		
	}

	/// <summary>
	/// A named mark to be shown on the scale.
	/// </summary>
	public class Level
	{
		private	float	position;
		private string	name;
		private	bool	showPositionValue;

		/// <summary>
		/// Initializes a new instance of the Level class.
		/// </summary>
		public Level() {}

		/// <summary>
		/// The position of the text.
		/// </summary>
		[Description("The position of the text.")]
		public float Position { get => position; set => position = value; }
		
		/// <summary>
		/// Displays the position value if true.
		/// </summary>
		[Description("Displays the position value if true.")]
		public bool ShowPositionValue { get => showPositionValue; set => showPositionValue = value; }
		
		/// <summary>
		/// It is the text to be specified on the scale.
		/// </summary>
		[Description("It is the text to be specified on the scale.")]
		[Localizable(true)]
		public string Name { get => name; set => name = value; }
		
	}
}
