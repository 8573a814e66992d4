/*
 * A modal-style progress dialog that runs caller-supplied work on a background thread and shows
 * estimated progress while it runs. On load it starts a BackgroundWorker, whose DoWork raises
 * doWorkEvent, or checkParameterEvent if doWorkEvent has no handler. A timer moves the bar forward
 * and slows down as the bar fills. When the work completes, the form shows any error or fills the
 * bar, then closes itself. ShowMessage and CloseProgressForm let code on the worker thread update
 * or close the form through Invoke.
 */
#region Namespace

using System;
using System.Windows.Forms;
using System.ComponentModel;
using DRAVEVIO.PCM.Tools.GIT.Controls;

#endregion

namespace DRAVEVIO.PCM.Tools.GIT.UI
{
    public partial class ProgressForm : Form
    {
        public ProgressForm()
        {
            InitializeComponent();
            // Attaches the DoWork and RunWorkerCompleted handlers before Load can start the
            // worker.
            InitializeBackgroundWorker();
           
            Text = Dyn_Resources.GIT_TOOL_CAPTION;
        }

        private void ProgressForm_Load(object sender, 
                                       EventArgs e)
        {
            // RunWorkerAsync throws InvalidOperationException while the worker is busy, so it is
            // only started when idle.
            if (!_backgroundWorker.IsBusy)
            {
                _backgroundWorker.RunWorkerAsync();
            }

            progressBar.Minimum = 0;
            progressBar.Maximum = 100;
            progressBar.Value = progressBar.Minimum;

            timer.Interval = 100;

            timer.Start();
        }

        private void timer_Tick(object sender, 
                                EventArgs e)
        {
            // The bar stops at 90 and only reaches 100 on completion or close. At 100, 300, 500
            // and 1000 ms per step, it reaches 30 after about 3 s, 60 after about 12 s, 80 after
            // about 22 s, and 90 after about 32 s.
            if (progressBar.Value < 90)
            {
                progressBar.Value = progressBar.Value + 1;
            }

            // Each threshold is hit exactly once, because the value rises by one per tick.
            if (progressBar.Value == 30)
            {
                timer.Interval = 300;
            }
            else if (progressBar.Value == 60)
            {
                timer.Interval = 500;
            }
            else if (progressBar.Value == 80)
            {
                timer.Interval = 1000;
            }
        }

        private void backgroundWorker_DoWork(object sender,
                                             DoWorkEventArgs e)
        {
            // Only one event is raised. An exception thrown by the handler reaches
            // RunWorkerCompleted as e.Error.
            if (doWorkEvent != null)
            {
                doWorkEvent(this, EventArgs.Empty);
            }
            else if (checkParameterEvent != null)
            {
                checkParameterEvent(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raised on the UI thread, so the controls can be changed directly; on success the bar
        /// jumps to 100 before the form closes, otherwise the error is shown first.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender,
                                                         RunWorkerCompletedEventArgs e)
        {
            // Stopped first, so a late tick cannot move the bar after completion.
            timer.Stop();
            if (e.Error != null)
            {
                GITMessageBox.Show(e.Error.Message, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                progressBar.Value = progressBar.Maximum;
            }

            Close();
        }

        private void InitializeBackgroundWorker()
        {
            _backgroundWorker = new BackgroundWorker();
            _backgroundWorker.DoWork += this.backgroundWorker_DoWork;
            _backgroundWorker.RunWorkerCompleted += this.backgroundWorker_RunWorkerCompleted;
        }

        private void UpdateLabelText(object statusMsg)
        {
            statusMsgLabel.Text = statusMsg.ToString();
        }

        /// <summary>
        /// Invoke blocks the calling worker thread until the label has been updated on the UI
        /// thread.
        /// </summary>
        public void ShowMessage(string statusMsg)
        {
            object[] args = { statusMsg };

            // A closed form has no handle to invoke on; as on .NET, it is then updated directly.
            if (this.InvokeRequired && this.IsHandleCreated)
            {
                this.Invoke(new UpdateStatus(UpdateLabelText), args);
                return;
            }
            UpdateLabelText(statusMsg);
        }

        /// <summary>
        /// Hang stop the Background Worker
        /// </summary>
        public void CloseProgressForm()
        {
            if (this.InvokeRequired && this.IsHandleCreated)
            {
                this.Invoke(new StopOperation(CloseForm));
            }
            else
            {
                CloseForm();
            }
        }

        /// <summary>
        /// Sets the bar to full and stops the timer before closing, so the final state matches a
        /// successful completion.
        /// </summary>
        private void CloseForm()
        {
            if (progressBar != null)
            {
                progressBar.Value = 100;
            }

            if (timer != null)
            {
                timer.Stop();
            }

            Close();
        }

        private BackgroundWorker _backgroundWorker = new BackgroundWorker();

        /// <summary>
        /// Handlers run on the worker thread, so any UI change they make must go through
        /// ShowMessage or CloseProgressForm.
        /// </summary>
        public event EventHandler doWorkEvent;

        public event EventHandler checkParameterEvent;
    }
}
