/*
 * Event data describing a chosen reference impedance: its enumeration name, its complex value and
 * a reading collection. Each is held in a plain read-write property with no validation.
 */
#region Namespace

using DRAVEVIO.PCM.DataTypes;
using System;



using Logic = DRAVEVIO.PCM.Tools.GIT.Logic;

#endregion

namespace DRAVEVIO.PCM.Tools.GIT.UI
{
    internal class ReferenceImpedanceSelectedEventArgs : EventArgs
    {
        /// <summary>
        /// Stays null until a caller sets it, because the class never creates a collection itself.
        /// </summary>
        private Logic.ReadingCollection _impedanceReadingCollection;

        private ComplexNumber _selectedRefImpedanceValue;

        private Enumerations.ReferenceImpedance _selectedRefImpedanceName;

        /// <summary>
        /// The name and the value are set separately, and nothing here keeps them consistent with
        /// each other.
        /// </summary>
        internal Enumerations.ReferenceImpedance SelectedRefImpedanceName
        {
            get
            {
                return _selectedRefImpedanceName;
            }

            set
            {
                _selectedRefImpedanceName = value;
            }
        }

        internal ComplexNumber SelectedRefImpedanceValue
        {
            get
            {
                return _selectedRefImpedanceValue;
            }

            set
            {
                _selectedRefImpedanceValue = value;
            }
        }

        internal Logic.ReadingCollection ImpedanceReadingCollection
        {
            get
            {
                return _impedanceReadingCollection;
            }

            set
            {
                _impedanceReadingCollection = value;
            }
        }
    }
}
