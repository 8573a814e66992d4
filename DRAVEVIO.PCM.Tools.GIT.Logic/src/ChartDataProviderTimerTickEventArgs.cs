/*
 * Carries a minimum, a maximum and an interval with the chart data provider's timer tick events.
 */
using System;
using DRAVEVIO.PCM.DataTypes;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.Data;
using System.Windows.Forms;

namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    /// <summary>
    /// Set of event args for the chart data provider.
    /// </summary>
    public sealed class ChartDataProviderTimerTickEventArgs : EventArgs
    {       
        private int min;
        private int max;
        private int interval;

        /// <summary>
        /// Values are stored as given: nothing relates min to max, and the setters let all three
        /// change after construction.
        /// </summary>
        public ChartDataProviderTimerTickEventArgs(int min, int max, int interval)
        {
            this.min = min;
            this.max = max;
            this.interval = interval;
        }

        public int Min
        {
            get { return min; }
            set { min = value; }
        }

        public int Max
        {
            get { return max; }
            set { max = value; }
        }

        public int Interval
        {
            get { return interval; }
            set { interval = value; }
        }
    }
}
