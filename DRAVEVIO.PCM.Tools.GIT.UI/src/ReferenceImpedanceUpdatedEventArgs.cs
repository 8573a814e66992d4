#region Namespace

using System;
using System.Collections.Generic;
using DRAVEVIO.PCM.DataTypes;
using Logic = DRAVEVIO.PCM.Tools.GIT.Logic;

#endregion

namespace DRAVEVIO.PCM.Tools.GIT.UI
{
    /// <summary>
    /// Carries an updated reference impedance together with the fault resistance list and the user
    /// comment to be stored.
    /// </summary>
    internal class ReferenceImpedanceUpdatedEventArgs : EventArgs
    {
        /// <summary>
        /// All fields are set only through the properties and may be null or default when the
        /// sender has not assigned them.
        /// </summary>
        private ComplexNumber _refImpedanceValue;

        private Enumerations.ReferenceImpedance _refImpedanceName;

        /// <summary>
        /// List of Commission Fault Resistance, used to update CommissioningFR parameter in PCM Hand Commissioning NSO
        /// </summary>
        private List<Logic.CommissioningFaultResistance> _commFaultResistanceList;

        /// <summary>
        /// User comment, for gathering Hand Commissioning History
        /// </summary>
        private string _userComment;

        internal Enumerations.ReferenceImpedance RefImpedanceName
        {
            get
            {
                return _refImpedanceName;
            }

            set
            {
                _refImpedanceName = value;
            }
        }

        internal ComplexNumber RefImpedanceValue
        {
            get
            {
                return _refImpedanceValue;
            }

            set
            {
                _refImpedanceValue = value;
            }
        }

        /// <summary>
        /// List of Commission Fault Resistance, used to update CommissioningFR parameter in PCM Hand Commissioning NSO
        /// </summary>
        public List<Logic.CommissioningFaultResistance> CommFaultResistanceList 
        {
            get
            {
                return _commFaultResistanceList;
            }

            set
            {
                _commFaultResistanceList = value;
            }
        }

        /// <summary>
        /// User comment, for gathering Hand Commissioning History
        /// </summary>
        public string CommissioningComment 
        {
            get
            {
                return _userComment;
            }

            set
            {
                _userComment = value;
            }
        }
    }
}
