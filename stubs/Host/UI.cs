// Stands in for the host application's tool window and UI library: the tool window base (Content),
// the tool registration types a tool answers to the host (tool type and view, verbs, the
// closing-cancelled exception), the output window with its panes, the common
// toolbar images (blank placeholders here) and the LED light control.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DRAVEVIO.PCM.WinFormsUI
{
    /// <summary>The window a tool is shown in.</summary>
    public class Content : Form
    {
    }
}

namespace DRAVEVIO.PCM.PCMInterfaces
{
    /// <summary>The verbs (context commands) a tool offers on a navigator object.</summary>
    public class PCMVerbCollection
    {
    }

    public enum PCMToolType
    {
        Generic
    }

    public enum PCMToolView
    {
        DataView
    }

    /// <summary>Icon shown in front of an output pane row.</summary>
    public enum OutputIcon
    {
        Information
    }

    /// <summary>A column of an output pane: its heading and width in pixels.</summary>
    public class PCMColumnHeader
    {
        public PCMColumnHeader(string text, int width)
        {
            Text = text;
            Width = width;
        }

        public string Text { get; private set; }
        public int Width { get; private set; }
    }

    public delegate void PCMOutputPaneClickEventHandler(object tag, int rowIndex);

    /// <summary>A pane of the host's output window: rows of texts under the pane's columns.</summary>
    public interface IOutputPane
    {
        event PCMOutputPaneClickEventHandler Click;
        void ClearPane();
        void OutputText(string[] texts, OutputIcon icon);
    }

    /// <summary>The host's output window, holding one pane per tool that adds one.</summary>
    public interface IOutputWindow
    {
        IOutputPane AddPane(string caption, PCMColumnHeader[] headers);
        void RemovePane(IOutputPane pane);
    }
}

namespace DRAVEVIO.PCM.PCMException
{
    /// <summary>Thrown by a tool's Exit when the user refuses to close it.</summary>
    public class PCMToolClosingCancelledByUserException : Exception
    {
    }
}

namespace DRAVEVIO.PCM.PCMUILibrary.Images
{
    public enum CommonImage
    {
        Parameterworkbench,
        Start,
        Stop,
        LatchReset
    }

    /// <summary>Hands out the host's common toolbar images; here each is a blank 16x16 placeholder.</summary>
    public class CommonImageProvider
    {
        private static readonly CommonImageProvider instance = new CommonImageProvider();
        private readonly Dictionary<CommonImage, Image> images = new Dictionary<CommonImage, Image>();

        public static CommonImageProvider GetInstance()
        {
            return instance;
        }

        public Image GetImage(CommonImage image)
        {
            lock (images)
            {
                Image result;
                if (!images.TryGetValue(image, out result))
                {
                    result = new Bitmap(16, 16);
                    images.Add(image, result);
                }
                return result;
            }
        }
    }
}

namespace DRAVEVIO.PCM.PCMUILibrary.LEDControl
{
    public enum LEDStyle
    {
        Round
    }

    /// <summary>A light painted in its active colour when Value is true, else in its inactive colour.</summary>
    public class LEDControl : Control
    {
        private Color activeLEDColor = Color.Green;
        private Color inactiveLEDColor = Color.White;
        private bool value;
        private LEDStyle ledStyleValue = LEDStyle.Round;

        public LEDControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public Color ActiveLEDColor
        {
            get { return activeLEDColor; }
            set { activeLEDColor = value; Invalidate(); }
        }

        public Color InactiveLEDColor
        {
            get { return inactiveLEDColor; }
            set { inactiveLEDColor = value; Invalidate(); }
        }

        public bool Value
        {
            get { return value; }
            set { this.value = value; Invalidate(); }
        }

        public LEDStyle LedStyleValue
        {
            get { return ledStyleValue; }
            set { ledStyleValue = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int size = Math.Min(ClientSize.Width, ClientSize.Height) - 1;
            if (size <= 0)
            {
                return;
            }
            Rectangle light = new Rectangle((ClientSize.Width - size) / 2, (ClientSize.Height - size) / 2, size, size);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (Brush brush = new SolidBrush(value ? activeLEDColor : inactiveLEDColor))
            {
                e.Graphics.FillEllipse(brush, light);
            }
            e.Graphics.DrawEllipse(Pens.Gray, light);
        }
    }
}
