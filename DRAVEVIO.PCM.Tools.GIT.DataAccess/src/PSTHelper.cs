/*
 * Opens the PST tool for a function block of the NSO stored by Initialize. Initialize must run
 * before OpenPST, which uses that NSO to get the CDS helper that finds the block's own NSO.
 * Dispose clears all three references.
 */
using System;
using DRAVEVIO.PCM.Data;
using DRAVEVIO.PCM.Tools.GIT;
using DRAVEVIO.PCM.Tools.GIT.IDataAccess;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using DRAVEVIO.PCM.PCMInterfaces;
using PST;


namespace DRAVEVIO.PCM.Tools.GIT.DataAccess
{
    /// <summary>
    /// Manages operations related to PST of function blocks of Grounding 
    /// Impedance Tester.
    /// </summary>
    public class PSTHelper : IPSTHelper
    {
        #region Private Members

        private IPCMNavigatorStructureObject functionBlockNSO;
        private IPCMNavigatorStructureObject selectedNSO;
        private PST.PST pst;

        #endregion

        #region IPSTHelper Members

        /// <summary>
        /// Initialize with the selected NSO object
        /// </summary>
        /// <param name="selectedNSO">selected PCM Navigator structure object</param>

        public void Initialize(IPCMNavigatorStructureObject selectedNSO)
        {
            this.selectedNSO = selectedNSO;
        }

        public void OpenPST(FunctionBlock selectedFunction)
        {
            // If the CDS helper finds no NSO for the function, nothing is opened and `pst` keeps
            // whatever it held before.
            functionBlockNSO = DataAccessFactory.GetDataAccessFactory(selectedNSO).GetCDSHelper().GetFunctionBlockNSO(selectedFunction);
            if (functionBlockNSO != null)
            {
                // The progress handler is attached first. Then the tool becomes the navigator's
                // active tool and is told which object to show.
                pst = (PST.PST)functionBlockNSO.Kernel.OpenTool("PST", functionBlockNSO);
                pst.OnProgressMessage += new ProgressMessageHandler(pst_OnProgressMessage);
                functionBlockNSO.Kernel.Navigator.ActiveTool = pst;
                pst.Navigator_NsoObjectChanged(functionBlockNSO);
            }
        }
      
        /// <summary>
        /// Progress messages are received and ignored.
        /// </summary>
        private void pst_OnProgressMessage(object sender, string message, int percent)
        {
        }
        #endregion



        #region IDisposable Members

        public void Dispose()
        {
            functionBlockNSO = null;
            selectedNSO = null;
            pst = null;
            System.GC.SuppressFinalize(this);
        }
        #endregion
    }
}
