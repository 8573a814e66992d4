namespace DRAVEVIO.PCM.Tools.GIT.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary>
    /// A busy indicator: a ring of spokes whose darkest spoke turns round while Active is true.
    /// Nothing is drawn while it is not active. It stays focusable, so callers can move the focus
    /// onto it.
    /// </summary>
    public class RotatingCircle : Control
    {
        /// <summary>
        /// Ready-made spoke layouts and colours.
        /// </summary>
        public enum StylePresets
        {
            MacOSX,
            Office2007Blue
        }

        private readonly Timer timer = new Timer();
        private Color color = Color.DarkGray;
        private int innerCircleRadius = 5;
        private int outerCircleRadius = 11;
        private int numberSpoke = 12;
        private int spokeThickness = 2;
        private int progress;
        private StylePresets stylePreset;

        public RotatingCircle()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            this.timer.Interval = 100;
            this.timer.Tick += delegate
            {
                this.progress = (this.progress + 1) % Math.Max(1, this.numberSpoke);
                Invalidate();
            };
        }

        /// <summary>
        /// Gets or sets whether the circle turns.
        /// </summary>
        [Description("Whether the circle turns.")]
        public bool Active
        {
            get { return this.timer.Enabled; }
            set
            {
                this.timer.Enabled = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the colour of the darkest spoke; the others fade from it.
        /// </summary>
        public Color Color
        {
            get { return this.color; }
            set { this.color = value; Invalidate(); }
        }

        public int InnerCircleRadius
        {
            get { return this.innerCircleRadius; }
            set { this.innerCircleRadius = value; Invalidate(); }
        }

        public int OuterCircleRadius
        {
            get { return this.outerCircleRadius; }
            set { this.outerCircleRadius = value; Invalidate(); }
        }

        public int NumberSpoke
        {
            get { return this.numberSpoke; }
            set { this.numberSpoke = value; Invalidate(); }
        }

        public int SpokeThickness
        {
            get { return this.spokeThickness; }
            set { this.spokeThickness = value; Invalidate(); }
        }

        /// <summary>
        /// Gets or sets the time in milliseconds between two steps of the turn.
        /// </summary>
        public int RotationSpeed
        {
            get { return this.timer.Interval; }
            set { this.timer.Interval = Math.Max(1, value); }
        }

        /// <summary>
        /// Gets or sets a preset; setting it replaces the spoke layout (and for Office2007Blue the colour).
        /// </summary>
        public StylePresets StylePreset
        {
            get
            {
                return this.stylePreset;
            }

            set
            {
                this.stylePreset = value;
                this.innerCircleRadius = 5;
                this.outerCircleRadius = 11;
                this.numberSpoke = 12;
                this.spokeThickness = 2;
                if (value == StylePresets.Office2007Blue)
                {
                    this.color = Color.FromArgb(21, 66, 139);
                }
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!this.Active || this.numberSpoke <= 0)
            {
                return;
            }

            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            PointF center = new PointF(this.Width / 2f, this.Height / 2f);
            for (int i = 0; i < this.numberSpoke; i++)
            {
                // The spoke at the current step is drawn in full colour, the ones behind it fade out.
                int age = (this.progress - i + this.numberSpoke) % this.numberSpoke;
                int alpha = 255 - (age * 200 / this.numberSpoke);
                double angle = 2 * Math.PI * i / this.numberSpoke;
                PointF inner = new PointF(center.X + (float)(this.innerCircleRadius * Math.Cos(angle)), center.Y + (float)(this.innerCircleRadius * Math.Sin(angle)));
                PointF outer = new PointF(center.X + (float)(this.outerCircleRadius * Math.Cos(angle)), center.Y + (float)(this.outerCircleRadius * Math.Sin(angle)));
                using (Pen pen = new Pen(Color.FromArgb(alpha, this.color), this.spokeThickness))
                {
                    pen.StartCap = LineCap.Round;
                    pen.EndCap = LineCap.Round;
                    g.DrawLine(pen, inner, outer);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.timer.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
