/*
 * Writes calibration factors, reference impedances and the injected frequency through the PST and
 * PaDS helpers for one navigator structure object. A static table keeps one PSTManager per
 * structure object: GetPSTManager returns the stored instance or creates, stores and wires up a
 * new one with its PST helper, and RemovePSTManager drops it. Each update method skips the
 * V010_TERMINAL function and null inputs, opens the PST for the function through LaunchPST, then
 * gets the PaDS helper for that function and writes the values through it.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.DataTypes;
using DRAVEVIO.PCM.Tools.GIT.IDataAccess;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;

namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    /// <summary>
    /// The PSTManager class is used to manage the PST functionality.
    /// One instance is kept per navigator structure object.
    /// </summary>
    public class PSTManager
    {
        #region MEMBERS.

        /// <summary>
        /// Holds the PST helper.
        /// </summary>
        private IPSTHelper pSTHelper;

        /// <summary>
        /// Holds the selected structure object.
        /// </summary>
        private IPCMNavigatorStructureObject selectedNso;

        #endregion MEMBERS.

        #region CONSTRUCTOR.

        /// <summary>
        /// Prevents a default instance of the <see cref="PSTManager"/> class from being created.
        /// </summary>
        private PSTManager()
        {
            
        }

        #endregion CONSTRUCTOR.

        #region PUBLIC METHODS AND OPERATIONS.

        #region PUBLIC STATIC METHODS.

        /// <summary>
        /// To get the PST manager instance.
        /// </summary>
        /// <param name="nso">Selected structure object.</param>
        /// <returns>Returns the PST manager object.</returns>
        public static PSTManager GetPSTManager(IPCMNavigatorStructureObject nso)
        {
            // The structure object is the key, so nso must not be null, as Hashtable rejects null
            // keys; a second call with the same object returns the same instance and helper.
            if (pSTManagersTable.Contains(nso))
            {
                return (PSTManager)pSTManagersTable[nso];
            }
            PSTManager pSTManager = new PSTManager();
            pSTManagersTable.Add(nso,pSTManager);
            pSTManager.selectedNso = nso;
            // The PST helper is fetched once per manager and reused by LaunchPST on every update.
            pSTManager.pSTHelper = DataAccessFactory.GetDataAccessFactory(nso).GetPSTHelper();
            return pSTManager;
        }

        public static void RemovePSTManager(IPCMNavigatorStructureObject selectedNso)
        {
            // Null or unknown objects are ignored; after removal the next GetPSTManager call
            // builds a fresh manager with a newly fetched helper.
            if (selectedNso != null && pSTManagersTable.Contains(selectedNso))
            {
                pSTManagersTable.Remove(selectedNso);
            }
        }
        #endregion PUBLIC STATIC METHODS.

        public void UpdateCalibrationFactors(FunctionBlock function, ComplexNumber multiplier, ComplexNumber addition)
        {
            // Returns without any write for the terminal function or when either factor is null,
            // so the PST is not opened in those cases.
            if (function == FunctionBlock.V010_TERMINAL || multiplier == null || addition == null)
            {
                return;
            }
            // The PST is opened for the function before the PaDS helper for that function is
            // fetched and written to; every update method keeps this order.
            LaunchPST(function);

            IPaDSHelper paDSHelper = DataAccessFactory.GetDataAccessFactory(selectedNso).GetPaDSHelper(function);

            paDSHelper.SetCalibrationFactors(multiplier, addition);
        }

        public void LaunchPST(FunctionBlock function) 
        { 
            pSTHelper.OpenPST(function); 
        }

        public void UpdateRefImpedance(FunctionBlock function, ReferenceImpedance selectedRefImpedanceName, ComplexNumber selectedRefImpValue)
        {
            if (function == FunctionBlock.V010_TERMINAL || selectedRefImpValue == null )
            {
                return;
            }
            LaunchPST(function);

            IPaDSHelper paDSHelper = DataAccessFactory.GetDataAccessFactory(selectedNso).GetPaDSHelper(function);

            MonitoringFacade monitoringFacade = MonitoringFacade.GetMonitoringFacade(selectedNso);

            // The complex value is split into its parts: 1000 + 250i gives refR 1000 and refX 250,
            // written to the reference slot named by selectedRefImpedanceName.
            double refR = this.GetReferenceResistanceInOhm(selectedRefImpValue);
            double refX = this.GetReferenceReactanceInOhm(selectedRefImpValue);

            paDSHelper.SetRefRAndRefX(selectedRefImpedanceName, refR, refX);

        }

        /// <summary>
        /// Combines UpdateCalibrationFactors and UpdateRefImpedance with a single launch and needs
        /// all three values non-null; selectedRefImpedanceName itself is not checked.
        /// </summary>
        public void UpdateCalibrationResult(FunctionBlock function, ComplexNumber multiplier, ComplexNumber addition, ReferenceImpedance selectedRefImpedanceName, ComplexNumber selectedRefImpValue, bool copyReferences)
        {
            if (function == FunctionBlock.V010_TERMINAL || multiplier == null || addition == null|| selectedRefImpValue == null)
            {
                return;
            }

            LaunchPST(function);

            IPaDSHelper paDSHelper = DataAccessFactory.GetDataAccessFactory(selectedNso).GetPaDSHelper(function);

            paDSHelper.SetCalibrationFactors(multiplier, addition);

            MonitoringFacade monitoringFacade = MonitoringFacade.GetMonitoringFacade(selectedNso);

            double refR = this.GetReferenceResistanceInOhm(selectedRefImpValue);
            double refX = this.GetReferenceReactanceInOhm(selectedRefImpValue);

            paDSHelper.SetRefRAndRefX(selectedRefImpedanceName, refR, refX);

            // With copyReferences, the same refR and refX also go to further reference slots; if
            // the selected slot is among them it is simply written again with equal values.
            if (copyReferences) 
            {
                CopyReferencesToPST(function, paDSHelper, refR, refX);
            }
        }

        /// <summary>
        /// Copies References To PST.
        /// </summary>
        public static void CopyReferencesToPST(FunctionBlock function, IPaDSHelper paDSHelper, double refR, double refX)
        {
            // For the stator, the value is copied into references two to five. For the rotor, it
            // goes only into reference two. Any other function gets no copies.
            switch (function)
            {
                case FunctionBlock.Stator:
            paDSHelper.SetRefRAndRefX(ReferenceImpedance.two, refR, refX);
            paDSHelper.SetRefRAndRefX(ReferenceImpedance.three, refR, refX);
            paDSHelper.SetRefRAndRefX(ReferenceImpedance.four, refR, refX);
            paDSHelper.SetRefRAndRefX(ReferenceImpedance.five, refR, refX);
                    break;

                case FunctionBlock.Rotor:
                    paDSHelper.SetRefRAndRefX(ReferenceImpedance.two, refR, refX);
                    break;
            }
        }


        /// <summary>
        /// It is used to update the injected frequency [Hz] at Function BackGround.
        /// </summary>
        /// <param name="frequency">The Frequency Value.</param>
        public void UpdateInjectedFrequency(FunctionBlock function, double frequency)
        {
            // Only the terminal function is skipped; the frequency itself is passed on unchecked.
            if (function != FunctionBlock.V010_TERMINAL)
            {
            LaunchPST(function);

                IPaDSHelper paDSHelper = DataAccessFactory.GetDataAccessFactory(selectedNso).GetPaDSHelper(function);

                paDSHelper.SetInjectedFrequency(frequency);
        }
        }

        internal double GetReferenceResistanceInOhm(ComplexNumber selectedRefImpValue) 
        {
            // Resistance is the real part of the complex value; the caller must pass a non-null
            // value.
            return selectedRefImpValue.Real;
        }

        internal double GetReferenceReactanceInOhm(ComplexNumber selectedRefImpValue) 
        {
            // Reactance is the imaginary part.
            return selectedRefImpValue.Imaginary;
        }

        #endregion PUBLIC METHODS AND OPERATIONS.

        #region PRIVATE/RPOTECTED MEMBERS.

        /// <summary>
        /// Holds the PST managers per structure object.
        /// </summary>
        private static Hashtable pSTManagersTable = new Hashtable();

        #endregion PRIVATE/RPOTECTED MEMBERS.
    }
}
