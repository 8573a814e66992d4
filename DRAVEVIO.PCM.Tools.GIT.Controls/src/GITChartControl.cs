/*
 * Extends the Syncfusion ChartControl with a context menu for stepwise zooming, a help entry and a
 * value tooltip. Zoom in lowers ZoomFactorX or ZoomFactorY by 0.2 and zoom out raises them by 0.2,
 * within the 0.2 and 0.9 limits that the menu and the keys also check; cancel resets both to 1.
 * After every menu action, and after PageUp, PageDown or Escape reach the control,
 * EnableDisableZoomContextMenuItem recomputes which zoom items are enabled, so any new way of
 * changing the zoom should call it too. Handler errors are caught and wrapped in PCMToolException.
 */
using System;
// PRQA S 3200 2
using Syncfusion.Windows.Forms.Chart;
using System.Globalization;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace DRAVEVIO.PCM.Tools.GIT.Controls
{
    using DRAVEVIO.PCM.Utility.Exceptions;
    using DRAVEVIO.PCM.Utility.Logging;

    internal class GITChartControl : ChartControl
    {
        private ContextMenuStrip contextMenuStrip1;
        private IContainer components;
        private ToolStripMenuItem ZoomOutToolStripMenuItem;
        private ToolStripMenuItem enableXZoomToolStripMenuItem;
        private ToolStripMenuItem enableYZoomToolStripMenuItem;
        private ToolStripMenuItem cancelZoomToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem zoomInToolStripMenuItem;

        internal GITChartControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// This function is used to zoom-in the selected area on GITChart
        /// </summary>
        private void ZoomInGITChart()
        {
// PRQA S 3804 L1
            if (this.EnableXZooming == true && this.ZoomFactorX >= 0.2)
            {
                // A step is allowed while the factor is still at least 0.2, so from 1 it goes 0.8,
                // 0.6, 0.4, 0.2 and then about 0, where further zoom-in stops; only axes with
                // zooming enabled change.
                this.ZoomFactorX -= 0.2;
            }

            if (this.EnableYZooming == true && this.ZoomFactorY >= 0.2)
            {
                this.ZoomFactorY -= 0.2;
            }
// PRQA S 3803 L1
        }

        /// <summary>
        /// This function is used to zoom-out the selected area on GITChart
        /// </summary>
        private void ZoomOutGITChart()
        {
// PRQA S 3804 L1
            if (this.ZoomFactorX < 0.9)
            {
                // Unlike zoom in, this does not check EnableXZooming or EnableYZooming, so both
                // axes move back out. From 0.6 it goes to 0.8 and then to about 1, after which the
                // 0.9 guard stops it.
                this.ZoomFactorX += 0.2;
            }

            if (this.ZoomFactorY < 0.9)
            {
                this.ZoomFactorY += 0.2;
            }
// PRQA S 3803 L1
        }

        /// <summary>
        /// This function is used to cancel the zooming the selected area on GITChart
        /// </summary>
        private void CancelZoomGITChart()
        {
            // Resets both axes to the full range regardless of which zoom directions are enabled.
            this.ZoomFactorX = 1;
            this.ZoomFactorY = 1;
        }

        /// <summary>
        /// This function is used to set the tooltip value for the selected area on gitchartcontrol
        /// </summary>
        /// <param name="chartControl">The chartControl on which mouse is being moved</param>
        /// <param name="toolTip">The tooltip that is shown on mouse hover</param>
        /// <param name="e">MouseEventArgs which has various mouse related properties</param>
        internal void SetToolTipToGITChart(GITChartControl chartControl, ToolTip toolTip, MouseEventArgs e)
        {
            // The mouse pixel is turned into a chart value and back into a pixel, and only a point
            // inside RenderBounds gets a value tooltip; outside it the second fixed text is shown.
            ChartPoint chartPoint = this.ChartArea.GetValueByPoint(new Point(e.X, e.Y));
            Point point = this.ChartArea.GetPointByValue(chartPoint);
            string strTooltipText = string.Empty;

// PRQA S 3670 L1
            if (this.ChartArea.RenderBounds.Contains(point) == true)
            {
                string fixedPartOfToolTip = Dyn_Resources.CHARTCONTROL_TOOLTIP_1;

                // PRQA S 3803 L1
                if (chartControl.GetContainerControl() is CalibratingChartControl)
                {
                    // Inside a CalibratingChartControl, X is shown as a number rounded to six
                    // decimals, e.g. 1.23456789 becomes 1.234568; elsewhere X is read as a date in
                    // the resource format. The passed chartControl only decides this, while the
                    // point itself always comes from this control.
                    strTooltipText = fixedPartOfToolTip + " {" + Math.Round(chartPoint.X, 6).ToString(CultureInfo.CurrentUICulture) + ", " + Math.Round(chartPoint.YValues[0], 6).ToString(CultureInfo.CurrentUICulture) + "}";
                }
                else
                {
                    strTooltipText = fixedPartOfToolTip + " {" + chartPoint.DateX.ToString(Dyn_Resources.DATE_TIME_FORMAT_TEXT, CultureInfo.CurrentUICulture) + ", " + Math.Round(chartPoint.YValues[0], 6).ToString(CultureInfo.CurrentUICulture) + "}";
                }
                // PRQA S 3803 L1
            }
            else
            {
                strTooltipText = Dyn_Resources.CHARTCONTROL_TOOLTIP_2;
            }

            // The text is assigned only when it differs, so mouse moves that land on the same
            // value don't keep re-assigning the tooltip.
            if (toolTip.GetToolTip(this) != strTooltipText)
            {
                toolTip.SetToolTip(this, strTooltipText);
            }
        }

        /// <summary>
        /// Builds the six-item context menu. Zoom Out starts disabled because the factors start at
        /// 1, and the X and Y items start checked and toggle themselves on click. Legend and title
        /// layout come from the resource file.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GITChartControl));
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.ZoomOutToolStripMenuItem = new ToolStripMenuItem();
            this.zoomInToolStripMenuItem = new ToolStripMenuItem();
            this.enableXZoomToolStripMenuItem = new ToolStripMenuItem();
            this.enableYZoomToolStripMenuItem = new ToolStripMenuItem();
            this.cancelZoomToolStripMenuItem = new ToolStripMenuItem();
            this.helpToolStripMenuItem = new ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            //
            // contextMenuStrip1
            //
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[]
            {
                this.ZoomOutToolStripMenuItem,
                this.zoomInToolStripMenuItem,
                this.enableXZoomToolStripMenuItem,
                this.enableYZoomToolStripMenuItem,
                this.cancelZoomToolStripMenuItem,
                this.helpToolStripMenuItem
            });
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            //
            // ZoomOutToolStripMenuItem
            //
            this.ZoomOutToolStripMenuItem.Name = "ZoomOutToolStripMenuItem";
            resources.ApplyResources(this.ZoomOutToolStripMenuItem, "ZoomOutToolStripMenuItem");
            this.ZoomOutToolStripMenuItem.Click += new EventHandler(this.ZoomOutToolStripMenuItem_Click);
            this.ZoomOutToolStripMenuItem.Enabled = false;
            //
            // zoomInToolStripMenuItem
            //
            this.zoomInToolStripMenuItem.Name = "zoomInToolStripMenuItem";
            resources.ApplyResources(this.zoomInToolStripMenuItem, "zoomInToolStripMenuItem");
            this.zoomInToolStripMenuItem.Click += new EventHandler(this.zoomInToolStripMenuItem_Click);
            //
            // enableXZoomToolStripMenuItem
            //
            this.enableXZoomToolStripMenuItem.Checked = true;
            this.enableXZoomToolStripMenuItem.CheckOnClick = true;
            this.enableXZoomToolStripMenuItem.CheckState = CheckState.Checked;
            this.enableXZoomToolStripMenuItem.Name = "enableXZoomToolStripMenuItem";
            resources.ApplyResources(this.enableXZoomToolStripMenuItem, "enableXZoomToolStripMenuItem");
            this.enableXZoomToolStripMenuItem.Click += new EventHandler(this.enableXZoomToolStripMenuItem_Click);
            //
            // enableYZoomToolStripMenuItem
            //
            this.enableYZoomToolStripMenuItem.Checked = true;
            this.enableYZoomToolStripMenuItem.CheckOnClick = true;
            this.enableYZoomToolStripMenuItem.CheckState = CheckState.Checked;
            this.enableYZoomToolStripMenuItem.Name = "enableYZoomToolStripMenuItem";
            resources.ApplyResources(this.enableYZoomToolStripMenuItem, "enableYZoomToolStripMenuItem");
            this.enableYZoomToolStripMenuItem.Click += new EventHandler(this.enableYZoomToolStripMenuItem_Click);
            //
            // cancelZoomToolStripMenuItem
            //
            this.cancelZoomToolStripMenuItem.Name = "cancelZoomToolStripMenuItem";
            resources.ApplyResources(this.cancelZoomToolStripMenuItem, "cancelZoomToolStripMenuItem");
            this.cancelZoomToolStripMenuItem.Click += new EventHandler(this.cancelZoomToolStripMenuItem_Click);
            //
            // helpToolStripMenuItem
            //
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            this.helpToolStripMenuItem.Click += new EventHandler(this.helpToolStripMenuItem_Click);
            //
            // GITChartControl
            //
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Legend.IsWindowLess = false;
            ((Control)this.Legend).Location = (Point)resources.GetObject("GITChartControl.Legend.Location");
            this.Legend.TabIndex = (int)resources.GetObject("GITChartControl.Legend.TabIndex");
            ((ChartDockControl)this.Title).Name = "Def_title";
            this.Title.Size = (Size)resources.GetObject("GITChartControl.Title.Size");
            this.Title.TabIndex = (int)resources.GetObject("GITChartControl.Title.TabIndex");
            this.Title.Visible = (bool)resources.GetObject("GITChartControl.Title.Visible");
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Context menu events handler
        /// </summary>
        private void cancelZoomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.CancelZoomGITChart();
                // Menu states are refreshed after every action, since each enabled flag depends on
                // the new factors.
                this.EnableDisableZoomContextMenuItem();
            }
            catch (Exception ex)
            {
// PRQA S 3803 4
                PCMToolException exception = new PCMToolException(ex.Message, Category.SystemOperation);
                PCMToolException pcmEx = new PCMToolException(ex.ToString(), Category.Exception);
// PRQA S 3803 4
            }
        }

        private void enableYZoomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // CheckOnClick has already flipped Checked before Click is raised, so this reads
                // the new state.
                this.EnableYZooming = this.enableYZoomToolStripMenuItem.Checked;
                this.EnableDisableZoomContextMenuItem();
            }
            catch (Exception ex)
            {
// PRQA S 3803 4
                PCMToolException exception = new PCMToolException(ex.Message, Category.SystemOperation);
                PCMToolException pcmEx = new PCMToolException(ex.ToString(), Category.Exception);
// PRQA S 3803 4
            }
        }

        private void enableXZoomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.EnableXZooming = this.enableXZoomToolStripMenuItem.Checked;
                this.EnableDisableZoomContextMenuItem();
            }
            catch (Exception ex)
            {
// PRQA S 3803 4
                PCMToolException exception = new PCMToolException(ex.Message, Category.SystemOperation);
                PCMToolException pcmEx = new PCMToolException(ex.ToString(), Category.Exception);
// PRQA S 3803 4
            }
        }

        private void ZoomOutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.ZoomOutGITChart();
                this.EnableDisableZoomContextMenuItem();
            }
            catch (Exception ex)
            {
// PRQA S 3803 4
                PCMToolException exception = new PCMToolException(ex.Message, Category.SystemOperation);
                PCMToolException pcmEx = new PCMToolException(ex.ToString(), Category.Exception);
// PRQA S 3803 4
            }
        }

        private void zoomInToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.ZoomInGITChart();
                this.EnableDisableZoomContextMenuItem();
            }
            catch (Exception ex)
            {
// PRQA S 3803 4
                PCMToolException exception = new PCMToolException(ex.Message, Category.SystemOperation);
                PCMToolException pcmEx = new PCMToolException(ex.ToString(), Category.Exception);
// PRQA S 3803 4
            }
        }

        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The help file name is a static value shared by every control; with no name set
                // the click does nothing.
                string strCHMHelpFileName = HelpFile.ChmHelpFileName;

// PRQA S 3670 L1
                if (strCHMHelpFileName == null || strCHMHelpFileName.Length == 0)
                {
                    return;
                }
// PRQA S 3670 L1

                Help.ShowHelp(this, strCHMHelpFileName, "DRAVEVIO.PCM.TOOLS.ICT.EDITFEATURESINGRAPH.html");
            }
            catch (Exception ex)
            {
// PRQA S 3803 3
                PCMToolException exception = new PCMToolException(ex.Message, Category.SystemOperation);
                PCMToolException pcmEx = new PCMToolException(ex.ToString(), Category.Exception);
// PRQA S 3803 3
            }
        }

        private void EnableDisableZoomContextMenuItem()
        {
            // With neither axis enabled, all three items are off. Otherwise Zoom In is on when any
            // enabled axis is at 0.2 or more, and Zoom Out is on when any enabled axis is below
            // 0.9.
            if (this.EnableXZooming == true || this.EnableYZooming == true)
            {
                if (this.EnableXZooming == true && this.ZoomFactorX >= 0.2)
                {
                    this.zoomInToolStripMenuItem.Enabled = true;
                }
                else if (this.EnableYZooming == true && this.ZoomFactorY >= 0.2)
                {
                    this.zoomInToolStripMenuItem.Enabled = true;
                }
                else
                {
                    this.zoomInToolStripMenuItem.Enabled = false;
                }

                if (this.EnableXZooming == true && this.ZoomFactorX < 0.9)
                {
                    this.ZoomOutToolStripMenuItem.Enabled = true;
                }
                else if (this.EnableYZooming == true && this.ZoomFactorY < 0.9)
                {
                    this.ZoomOutToolStripMenuItem.Enabled = true;
                }
                else
                {
                    this.ZoomOutToolStripMenuItem.Enabled = false;
                }

// PRQA S 3670 L1
                if (this.ZoomOutToolStripMenuItem.Enabled == true && this.zoomInToolStripMenuItem.Enabled == true)
                {
                    // Across the three branches, Cancel Zoom ends up enabled exactly when Zoom Out
                    // is, e.g. both axes at 1 give Zoom In on and Zoom Out and Cancel off.
                    // Disabled axes are ignored, so an axis left zoomed after its item is
                    // unchecked does not by itself enable Cancel.
                    this.cancelZoomToolStripMenuItem.Enabled = true;
                }
                else if (this.ZoomOutToolStripMenuItem.Enabled == false)
                {
                    this.cancelZoomToolStripMenuItem.Enabled = false;
                }
                else
                {
                    this.cancelZoomToolStripMenuItem.Enabled = true;
                }
// PRQA S 3670 L1
            }
            else
            {
                // Unchecking both axis items disables Cancel as well, even if a factor is still
                // below 1.
                this.zoomInToolStripMenuItem.Enabled = false;
                this.ZoomOutToolStripMenuItem.Enabled = false;
                this.cancelZoomToolStripMenuItem.Enabled = false;
            }
        }

        // PRQA S 3211 L1
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            int intWParam;
            bool blnReturnValueOfProcessCmdKey = false;

            // The key is read from the message's WParam rather than from keyData.
            intWParam = msg.WParam.ToInt32();

            if (intWParam == (int)Keys.PageUp)
            {
                // PRQA S 3670 L1
                if ((this.EnableXZooming == true && this.ZoomFactorX < 0.2) || (this.ZoomFactorY < 0.2 && this.EnableYZooming == true))
                // PRQA S 3670 L1
                {
                    blnReturnValueOfProcessCmdKey = true;
                }
            }
            else if (intWParam == (int)Keys.PageDown)
            {
                // PRQA S 3670 L1
                if ((this.EnableXZooming == true && this.ZoomFactorX > 0.9) || (this.ZoomFactorY > 0.9 && this.EnableYZooming == true))
                // PRQA S 3670 L1
                {
                    blnReturnValueOfProcessCmdKey = true;
                }
            }

            if (blnReturnValueOfProcessCmdKey == false)
            {
                // Every other key, and PageUp or PageDown within the limits, is handled by the
                // base ChartControl.
                blnReturnValueOfProcessCmdKey = base.ProcessCmdKey(ref msg, keyData);
            }

            if ((intWParam == (int)Keys.PageUp) || (intWParam == (int)Keys.PageDown) || (intWParam == (int)Keys.Escape))
            {
                // These keys can change the zoom through the base control, so the menu states are
                // refreshed afterwards, whether or not the key was consumed.
                this.EnableDisableZoomContextMenuItem();
            }

            return blnReturnValueOfProcessCmdKey;
        }
        // PRQA S 3211 L1
    }
}
