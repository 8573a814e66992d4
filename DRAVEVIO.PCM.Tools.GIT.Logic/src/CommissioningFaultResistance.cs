using System;
using DRAVEVIO.PCM.DataTypes;

namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    /// <summary>
    /// Represents the wrong selected reference impedance and possible correct
    /// reference impedance
    /// </summary>
    [Serializable]
    public class CommissioningFaultResistance
    {
        #region Fields

        /// <summary>
        /// One-based reference numbers, matching GetReferenceImpedance in the checker.
        /// </summary>
        private int selectedReference;
        private int appropriateReference;
        /// <summary>
        /// The constructor stores the values exactly as given. No range or consistency is enforced
        /// here.
        /// </summary>
        private double faultResistance;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="selReference">selected reference</param>
        /// <param name="appReference">application Reference</param>
        /// <param name="fltResistance">Fault resistance</param>
        public CommissioningFaultResistance(int selReference, int appReference,
                                            double fltResistance)
        {
            this.selectedReference = selReference;
            this.appropriateReference = appReference;
            this.faultResistance = fltResistance;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets Selected Reference.
        /// </summary>
        /// <value>The selected reference.</value>
        public int SelectedReference
        {
            get { return this.selectedReference; }
        }

        /// <summary>
        /// Gets Appropriate Reference.
        /// </summary>
        /// <value>The appropriate reference.</value>
        public int AppropriateReference
        {
            get { return this.appropriateReference; }
        }

        /// <summary>
        /// Gets Fault Resistance.
        /// </summary>
        /// <value>The fault resistance.</value>
        public double FaultResistance
        {
            get { return this.faultResistance; }
        }

        #endregion
    }
}
