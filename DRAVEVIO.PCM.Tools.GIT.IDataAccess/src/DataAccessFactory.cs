/*
 * Keeps one set of data access helpers per PCM navigator node, created on the first request and
 * shared by every later caller for that node until the node is removed. GetDataAccessFactory looks
 * the node up in a static Hashtable. On a miss it stores a new factory, records the node and runs
 * Initialize, which loads the DataAccess assembly and creates each helper by type name. The type
 * data helper is built first and handed to most of the others. The config data server helper's FDI
 * function list then decides which stator and rotor helpers load parameters and signals. Callers
 * fetch helpers through the Get methods, and RemoveDataAccessFactory drops the entry and disposes
 * every helper.
 */
using System;
using System.Collections;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using System.IO;

namespace DRAVEVIO.PCM.Tools.GIT.IDataAccess
{
    public class DataAccessFactory:IDisposable
    {
        /// <summary>
        /// key = PCMTreeNode, value = instance of DataAccessFactory
        /// </summary>
        private static Hashtable dataAccessFactories = new Hashtable();

        /// <summary>
        /// Gets instance of factory.
        /// </summary>
        /// <param name="nso">PCM tree node associated with the factory.</param>
        /// <returns></returns>
        public static DataAccessFactory GetDataAccessFactory(DRAVEVIO.PCM.PCMInterfaces.IPCMNavigatorStructureObject nso)
        {
            // The lookup uses the node's Equals and GetHashCode, so two node objects that compare
            // equal share one factory; Hashtable.Contains throws ArgumentNullException for a null
            // node.
            if (dataAccessFactories.Contains(nso))
            {
                return (DataAccessFactory)dataAccessFactories[nso];
            }
            else
            {
                DataAccessFactory dataAccessObj = new DataAccessFactory();
                dataAccessFactories.Add(nso , dataAccessObj);
                // The node must be set before Initialize, because every helper's Initialize call
                // receives it from this field.
                dataAccessObj.selectedIedNSO = nso;
                dataAccessObj.Initialize();
                return dataAccessObj;
            }
        }

        public static void RemoveDataAccessFactory(DRAVEVIO.PCM.PCMInterfaces.IPCMNavigatorStructureObject nso)
        {
            // Checking for null first avoids the ArgumentNullException that Hashtable.Contains
            // throws on a null key, so a null or unknown node is simply ignored.
            if (nso != null && dataAccessFactories.Contains(nso))
            {
                DataAccessFactory dafObj = (DataAccessFactory)dataAccessFactories[nso];
                // The entry is removed before disposing, so a later GetDataAccessFactory for the
                // same node builds a fresh factory instead of returning this disposed one.
                dataAccessFactories.Remove(nso);
                dafObj.Dispose();
            }
        }

        /// <summary>
        /// Passed to most helpers during Initialize; its GitTypeDataProvider also feeds both
        /// terminal ID helpers.
        /// </summary>
        private IGITTypeData typeData;
        private ICDSHelper cDSHelper;
        private IReportingToolHelper reportingToolHelper;
        /// <summary>
        /// Stator and rotor variants of one interface are kept in separate fields and picked by
        /// FunctionBlock in the Get methods.
        /// </summary>
        private IMonitoringDispatcherHelper statorMonitoringDispatcher;
        private IMonitoringDispatcherHelper rotorMonitoringDispatcher;
        private IPaDSHelper statorPaDSHelper;
        private IPaDSHelper rotorPaDSHelper;
        private IParameterDispatcherHelper parameterDispatcher;
        private IPSTHelper pSTHelper;
        private IPDSHelper pDSHelper;
        private IIEDConnectionHelper iedConnectionHelper;
        /// <summary>
        /// The node this factory serves; set by GetDataAccessFactory before Initialize and cleared
        /// in Dispose.
        /// </summary>
        private DRAVEVIO.PCM.PCMInterfaces.IPCMNavigatorStructureObject selectedIedNSO;
        private IPaDSTerminalIDHelper paDSTerminalIdHelper;
        private ICDSTerminalIdHelper cdsTerminalIdHelper;

        private void Initialize()
        {
            // The implementation assembly is loaded by file path from the executing assembly's
            // directory, and each helper is created from its full type name. Renaming a class
            // there means changing the matching string here, and the created object must still
            // cast to its interface.
            System.Reflection.Assembly asm = System.Reflection.Assembly.LoadFrom(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\DRAVEVIO.PCM.Tools.GIT.DataAccess.dll");
            //GIT Type Data (Must be initilized first - required by everyone)
            this.typeData = (IGITTypeData)asm.CreateInstance("DRAVEVIO.PCM.Tools.GIT.DataAccess.GITTypeData");
            this.typeData.Initialize(this.selectedIedNSO);

            //Config Data Server Helper
            this.cDSHelper = (ICDSHelper)asm.CreateInstance("DRAVEVIO.PCM.Tools.GIT.DataAccess.CDSHelper");
            // This must run before the stator and rotor helpers below, because its FDI function
            // list decides whether they load parameters and signals.
            this.cDSHelper.Initialize(this.selectedIedNSO,this.typeData);

            //Read the function instances (whether they exists or not-configured as FDI)
            System.Collections.Generic.List<FunctionBlock> functions = this.cDSHelper.GetFDIFunctions();

            //Parameter Dispatcher Helper
            this.parameterDispatcher = (IParameterDispatcherHelper)asm.CreateInstance("DRAVEVIO.PCM.Tools.GIT.DataAccess.ParameterDispatcherHelper");
            this.parameterDispatcher.Initialize(this.selectedIedNSO);

            //Parameter Data Server (Stator) Helper
            this.statorPaDSHelper = (IPaDSHelper)asm.CreateInstance("DRAVEVIO.PCM.Tools.GIT.DataAccess.StatorPaDSHelper");
            // Stator and rotor helpers are always created and initialized, even for functions that
            // are not configured. Only the parameter and signal loading is skipped, so the getters
            // never return null for Stator or Rotor.
            this.statorPaDSHelper.Initialize(this.selectedIedNSO,this.typeData);
            //considered only if function block is configured as FDI 
            if (functions.Contains(FunctionBlock.Stator))
            {
                this.statorPaDSHelper.InitializeParameters();
            }

            //Parameter Data Server (Rotor) Helper
            this.rotorPaDSHelper = (IPaDSHelper)asm.CreateInstance("DRAVEVIO.PCM.Tools.GIT.DataAccess.RotorPaDSHelper");
            this.rotorPaDSHelper.Initialize(this.selectedIedNSO, this.typeData);
            if (functions.Contains(FunctionBlock.Rotor))
            {
                this.rotorPaDSHelper.InitializeParameters();
            }

            //PST Helper
            this.pSTHelper = (IPSTHelper)asm.CreateInstance("DRAVEVIO.PCM.Tools.GIT.DataAccess.PSTHelper");
            this.pSTHelper.Initialize(this.selectedIedNSO);

            // Reporting Tool Helper
            this.reportingToolHelper = (IReportingToolHelper)asm.CreateInstance("DRAVEVIO.PCM.Tools.GIT.DataAccess.ReportingToolHelper");
            this.reportingToolHelper.Initialize(this.selectedIedNSO);

            //Monitoring Dispatcher (Stator) Helper
            this.statorMonitoringDispatcher = (IMonitoringDispatcherHelper)asm.CreateInstance("DRAVEVIO.PCM.Tools.GIT.DataAccess.StatorMonitoringDispatcherHelper");
            this.statorMonitoringDispatcher.Initialize(this.selectedIedNSO,this.typeData);
            if (functions.Contains(FunctionBlock.Stator))
            {
                this.statorMonitoringDispatcher.InitializeSignals();
            }

            //Monitoring Dispatcher (Rotor) Helper
            this.rotorMonitoringDispatcher = (IMonitoringDispatcherHelper)asm.CreateInstance("DRAVEVIO.PCM.Tools.GIT.DataAccess.RotorMonitoringDispatcherHelper");
            this.rotorMonitoringDispatcher.Initialize(this.selectedIedNSO, this.typeData);
            if (functions.Contains(FunctionBlock.Rotor))
            {
                this.rotorMonitoringDispatcher.InitializeSignals();
            }

            //Power Device Station Helper
            this.pDSHelper = (IPDSHelper)asm.CreateInstance("DRAVEVIO.PCM.Tools.GIT.DataAccess.PDSHelper");

            //IED Online Connction Helper
            this.iedConnectionHelper = (IIEDConnectionHelper)asm.CreateInstance("DRAVEVIO.PCM.Tools.GIT.DataAccess.IEDConnectionHelper");
            this.iedConnectionHelper.Initialize(this.selectedIedNSO);

            //PaDS Terminal ID Helper
            this.paDSTerminalIdHelper = (IPaDSTerminalIDHelper)asm.CreateInstance("DRAVEVIO.PCM.Tools.GIT.DataAccess.PaDSTerminalIDHelper");
            // Both terminal ID helpers take the provider from typeData rather than typeData
            // itself, so typeData must already be initialized at this point.
            this.paDSTerminalIdHelper.Initialize(this.selectedIedNSO, this.typeData.GitTypeDataProvider);

            //Cds Terminal ID Helper
            this.cdsTerminalIdHelper = (ICDSTerminalIdHelper)asm.CreateInstance("DRAVEVIO.PCM.Tools.GIT.DataAccess.CDSTerminalIdHelper");
            this.cdsTerminalIdHelper.Initialize(this.selectedIedNSO, this.typeData.GitTypeDataProvider);

        }

        /// <summary>
        /// Gets the monitoring helper for a function block
        /// </summary>
        /// <param name="functionBlock">Function Block</param>
        /// <returns>monitoring helper</returns>
        public IMonitoringDispatcherHelper GetMonitoringDispatcherHelper(FunctionBlock functionBlock)
        {
            // For example, FunctionBlock.Rotor yields the rotor dispatcher, while any value other
            // than Stator or Rotor falls through to null, so callers must check the result.
            if (functionBlock == FunctionBlock.Stator)
            {
                return this.statorMonitoringDispatcher;
            }
            else if (functionBlock == FunctionBlock.Rotor)
            {
                return this.rotorMonitoringDispatcher;
            }
            return null;
        }

        /// <summary>
        /// Like the other getters, this returns the field as stored, which is null once Dispose has
        /// run.
        /// </summary>
        public ICDSHelper GetCDSHelper()
        {
            return this.cDSHelper;
        }

        /// <summary>
        /// Returns null for any function block other than Stator or Rotor.
        /// </summary>
        public IPaDSHelper GetPaDSHelper(FunctionBlock functionBlock)
        {
            if (functionBlock == FunctionBlock.Stator)
            {
                return this.statorPaDSHelper;
            }
            else if (functionBlock == FunctionBlock.Rotor)
            {
                return this.rotorPaDSHelper;
            }

            return null;            
        }
        
        public IPDSHelper GetPDSHelper()
        {
            return this.pDSHelper;
        }

        public IPSTHelper GetPSTHelper()
        {
            return this.pSTHelper;
        }

        public IReportingToolHelper GetReportingToolHelper()
        {
            return this.reportingToolHelper;
        }

        public IGITTypeData GetGITTypeData()
        {
            return this.typeData;
        }

        public IParameterDispatcherHelper GetParameterDispatcherHelper()
        {
            return this.parameterDispatcher;
        }

        public IIEDConnectionHelper GetIEDConnectionHelper()
        {
            return this.iedConnectionHelper;
        }


        public IPaDSTerminalIDHelper GetPaDSTerminalIDHelper()
        {
            return this.paDSTerminalIdHelper;
        }

        public ICDSTerminalIdHelper GetCdsTerminalIdHelper()
        {
            return this.cdsTerminalIdHelper;
        }
        #region IDisposable Members

        /// <summary>
        /// Each helper is disposed only if it is non-null and is then cleared, so a second Dispose
        /// call does nothing and the getters return null afterwards. Dispose does not remove this
        /// factory from the static table; RemoveDataAccessFactory does both.
        /// </summary>
        public void Dispose()
        {
            if (this.cDSHelper != null)
            {
                this.cDSHelper.Dispose();
                this.cDSHelper = null;
            }
            if (this.statorMonitoringDispatcher != null)
            {
                this.statorMonitoringDispatcher.Dispose();
                this.statorMonitoringDispatcher = null;
            }
            if (this.rotorMonitoringDispatcher != null)
            {
                this.rotorMonitoringDispatcher.Dispose();
                this.rotorMonitoringDispatcher = null;
            }
            if (this.statorPaDSHelper != null)
            {
                this.statorPaDSHelper.Dispose();
                this.statorPaDSHelper = null;
            }
            if (this.rotorPaDSHelper != null)
            {
                this.rotorPaDSHelper.Dispose();
                this.rotorPaDSHelper = null;
            }
            if (this.parameterDispatcher != null)
            {
                this.parameterDispatcher.Dispose();
                this.parameterDispatcher = null;
            }
            if (this.pSTHelper != null)
            {
                this.pSTHelper.Dispose();
                this.pSTHelper = null;
            }
            if (this.pDSHelper != null)
            {
                this.pDSHelper.Dispose();
                this.pDSHelper = null;
            }
            if (this.iedConnectionHelper != null)
            {
                this.iedConnectionHelper.Dispose();
                this.iedConnectionHelper = null;
            }
            if (this.paDSTerminalIdHelper != null)
            {
                this.paDSTerminalIdHelper.Dispose();
                this.paDSTerminalIdHelper = null;
            }
            if (this.cdsTerminalIdHelper != null)
            {
                this.cdsTerminalIdHelper.Dispose();
                this.cdsTerminalIdHelper = null;
            }
            this.selectedIedNSO = null;
            // typeData is disposed after every helper that received it during Initialize;
            // reportingToolHelper, disposed last, was initialized with the node only.
            if (this.typeData != null)
            {
                this.typeData.Dispose();
                this.typeData = null;
            }
            if (this.reportingToolHelper != null)
            {
                this.reportingToolHelper.Dispose();
                this.reportingToolHelper = null;
            }
        }

        #endregion
    }
}
