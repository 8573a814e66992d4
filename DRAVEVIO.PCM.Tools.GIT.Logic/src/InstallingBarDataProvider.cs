using System;
using System.Windows.Forms;
using DRAVEVIO.PCM.PCMInterfaces;

namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    /// <summary>
    /// Timer based provider class that provides installing value on a timely basis.
    /// </summary>
    public class InstallingBarDataProvider
    {
        private Timer timer;
        private MonitoringFacade monitoringFacade;

        /// <summary>
        /// Level indicator update event handler.
        /// </summary>
        public event EventHandler installingBarDataReady;

        /// <summary>
        /// Creates the timer for the required interval.
        /// </summary>
        public InstallingBarDataProvider(IPCMNavigatorStructureObject selectedNSO)
        {
            // The facade is looked up per device, but the members shown never use it.
            this.monitoringFacade = MonitoringFacade.GetMonitoringFacade(selectedNSO);
            timer = new Timer();
            // The period is in seconds and the Windows Forms interval is in milliseconds, so a
            // period of 5 gives 5000.
            timer.Interval = (int)Constants.Installation.InstRdUpdatePeriod * 1000;

        }

        /// <summary>
        /// Starts the Timer
        /// </summary>
        public void StartTimer()
        {
            // The handler is attached here, not in the constructor, so the timer raises no events
            // until StartTimer is called.
            timer.Tick += new EventHandler(timer_Tick);
            timer.Start();
        }

        /// <summary>
        /// Stops the Timer
        /// </summary>
        public void StopTimer()
        {
            if (timer != null)
            {
                // The handler is removed before the timer stops, so no Tick reaches listeners
                // after this call.
                timer.Tick -= new EventHandler(timer_Tick);
                timer.Stop();
            }
        }

        /// <summary>
        /// The Windows Forms Timer raises Tick on the UI thread, so listeners can update controls
        /// directly.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (installingBarDataReady != null)
            {
                installingBarDataReady(this, EventArgs.Empty);
            }
        }

    }
}
