/*
 * Carries impedance data from an event's sender to its handlers: a reading collection, connected
 * and measured impedances as complex numbers, and two flags. Each property is a plain get/set over
 * its own field, so values stay exactly as the sender set them and nothing ties them together.
 */
#region File Details
#region Using directives

using System;
using DRAVEVIO.PCM.Tools.GIT.Logic;
using DRAVEVIO.PCM.DataTypes;

#endregion Using Directives
#endregion File Details
namespace DRAVEVIO.PCM.Tools.GIT.UI
{
    internal class ImpedanceSelectedEventArgs : EventArgs
    {
        #region Attributes
        private ReadingCollection impedanceReadingCollection;
        private ComplexNumber connectedImpedance;
        private ComplexNumber measuredImpedance;
        /// <summary>
        /// Both flags start as false, the bool default, until a sender sets them.
        /// </summary>
        private bool isImpedanceSubmissionForced;
        private bool isImpedanceDriftDetected;
        #endregion Attributes

        #region Properties
        /// <summary>
        /// Maintains the collection of impedance readings.
        /// </summary>
        internal ReadingCollection ImpedanceReadingCollection
        {
            get
            {
                return impedanceReadingCollection;
            }

            // No check is made here, so whatever is assigned, null included, is what handlers read
            // back.
            set
            {
                impedanceReadingCollection = value;
            }
        }

        internal ComplexNumber ConnectedImpedance
        {
            get
            {
                return connectedImpedance;
            }

            set
            {
                connectedImpedance = value;
            }
        }

        /// <summary>
        /// This class never compares this with ConnectedImpedance; whoever sets
        /// IsImpedanceDriftDetected makes that decision.
        /// </summary>
        internal ComplexNumber MeasuredImpedance
        {
            get
            {
                return measuredImpedance;
            }

            set
            {
                measuredImpedance = value;
            }
        }

        /// <summary>
        /// Gets or sets the flag isImpedanceSubmissionForced. 
        /// </summary>
        public bool IsImpedanceSubmissionForced
        {
            get { return isImpedanceSubmissionForced; }
            set { isImpedanceSubmissionForced = value; }
        }

        /// <summary>
        /// Gets or sets the flag isImpedanceDriftDetected. 
        /// </summary>
        public bool IsImpedanceDriftDetected
        {
            get { return isImpedanceDriftDetected; }
            set { isImpedanceDriftDetected = value; }
        }
        #endregion Properties
    }
}
