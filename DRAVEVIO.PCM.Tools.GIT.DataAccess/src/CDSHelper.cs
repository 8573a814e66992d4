/*
 * Finds the stator and rotor protection function blocks of the IED behind a navigator object and
 * exposes their signals, navigator objects and change state. Initialize stores the navigator
 * object, builds a table from each protection type ID to the matching property, resolves the
 * configuration data server and dispatcher, and subscribes to the server's resync event, so it
 * must run before any other call. GetFDIFunctions scans every application of the root IED, fills
 * the two block fields through that table and caches what it found, and the signal and lookup
 * methods then read those fields. A resync for the same root object clears the caches, rescans and
 * raises ConfigDataServer_ConfigurationChanged, and Dispose removes the subscription.
 */
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.CDSInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.CDSInterfaces.InstanceData;
using DRAVEVIO.PCM.PCMInterfaces.CDSInterfaces.TypeData;
using DRAVEVIO.PCM.PCMInterfaces.Connectivity.CDS;
using DRAVEVIO.PCM.Tools.ACTInterfaces;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using DRAVEVIO.PCM.Tools.GIT.IDataAccess;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace DRAVEVIO.PCM.Tools.GIT.DataAccess
{
    public class CDSHelper : ICDSHelper, IDisposable
    {
        #region "Private Members"

        private IFunctionBlock statorFunctionBlock;
        private IFunctionBlock rotorFunctionBlock;
        /// <summary>
        /// Wrappers around the found stator and rotor blocks, created in GetFDIFunctions and handed
        /// out through parentBlock by the signal methods.
        /// </summary>
        private IACTBlock statorACTBlock;
        private IACTBlock rotorACTBlock;
        /// <summary>
        /// Maps a function type ID to the PropertyInfo whose setter receives a block of that type,
        /// so GetFDIFunctions needs no per-type branch.
        /// </summary>
        private Hashtable functionBlockTable;
        
        private IPCMNavigatorStructureObject selectedNSO;
        private IPCMConfigurationDispatcher configDispatcher;
        private IPCMConfigurationDataServer configDataServer;
        private IIED rootIED;
        /// <summary>
        /// Set as a side effect of GetInputSignals and GetOutputSignals to the wrapper of the block
        /// last asked for.
        /// </summary>
        private IACTBlock parentBlock;

        #endregion

        #region"Public Members"

        public event EventHandler ConfigDataServer_ConfigurationChanged;
        public IACTBlock ParentBlock{get{return parentBlock;}set{parentBlock = value;}}
 
        #endregion

        #region "Public Properties"
        //Read only properties do not satify the logic, they should have set methods. I.E. refer to the initialize, GetFDIFunction Methods
        public IFunctionBlock StatorFunctionBlock { get { return statorFunctionBlock; } set { statorFunctionBlock = value; } }
        public IFunctionBlock RotorFunctionBlock { get { return rotorFunctionBlock; } set { rotorFunctionBlock = value; } }

        #endregion

        #region "Private Methods"
        private void IntializeTypeData(IGITTypeData typeData)
        {
            functionBlockTable = new Hashtable();

            // Hashtable.Add throws on a duplicate key, so the stator and rotor type IDs must
            // differ; the properties are found by name string, so renaming either property makes
            // GetProperty return null and the later setter call fail.
            functionBlockTable.Add(typeData.StatorProtectionFunctionTypeId, GetType().GetProperty("StatorFunctionBlock"));
            functionBlockTable.Add(typeData.RotorProtectionFunctionTypeId, GetType().GetProperty("RotorFunctionBlock"));
        }

        #endregion

        #region "Public Methods"
        public void Initialize(IPCMNavigatorStructureObject nso, IGITTypeData typeData)
        {
            selectedNSO = nso;
            IntializeTypeData(typeData);
            // The as-cast yields null if the service is not a configuration data server, and the
            // subscription below then fails.
            configDataServer = selectedNSO.Kernel.GetServiceTool("ConfigurationDataServer") as IPCMConfigurationDataServer;
            var cds = (IPCMCDSDispatcherBroker)selectedNSO.PCMObjectType;
            configDispatcher = cds.GetPCMConfigurationDispatcher(selectedNSO);
            // Paired with the unsubscribe in Dispose.
            configDataServer.CDSResyncControlsEvent += configDataServer_CDSResyncControlsEvent;
            // The caches are created only here, so GetFDIFunctions and the resync handler depend
            // on Initialize having run; a second Initialize replaces them with empty lists.
            configuredFunctions = new List<FunctionBlock>();
            fdiConfiguredFunctionsList = new List<IFunctionBlock>();
        }

        protected void configDataServer_CDSResyncControlsEvent(IPCMTool originatorTool, Guid rootObjectId)
        {
            // Only resyncs with a non-null originator for the same root object as the selected
            // navigator object are handled; the GUIDs are compared as strings.
            if ((originatorTool != null) && selectedNSO.Dso.GuidValue.ToString().Equals(rootObjectId.ToString()))
            {
				// Emptying configuredFunctions is what forces the GetFDIFunctions call below to
				// rescan instead of returning the cached list.
				configuredFunctions.Clear();
                fdiConfiguredFunctionsList.Clear();
                GetFDIFunctions();
                if (ConfigDataServer_ConfigurationChanged != null)
                {
                    ConfigDataServer_ConfigurationChanged(this, EventArgs.Empty);
                }
            }
        }
        public IIED RootIED
        {
            get {
                return rootIED;
            }
            set {
                rootIED = value;
            }
        }

        /// <summary>
        /// configuredFunctions records which of Stator and Rotor were found;
        /// fdiConfiguredFunctionsList holds every raw block whose type is in functionBlockTable.
        /// </summary>
        List<FunctionBlock> configuredFunctions;
        List<IFunctionBlock> fdiConfiguredFunctionsList;

        public List<FunctionBlock> GetFDIFunctions()
        {
            // The result is cached: a scan runs only while the list is empty, so when neither
            // block is found every call scans again.
            if(configuredFunctions.Count == 0)
            {
                // Cleared first so a block removed from the configuration does not survive a
                // rescan.
                statorFunctionBlock = null;
                rotorFunctionBlock = null;
                // Refreshes rootIED, which HasIEDConfigurationChanged passes on.
                rootIED = configDataServer.GetRootIEDObject(selectedNSO);
                IApplication[] applications = rootIED.Applications;
                if(applications.Length > 0)
                {
                    foreach(IApplication app in applications)
                    {
                        foreach(IFunctionBlock fb in rootIED.GetFunctions (app))
                        {
                            var typeId = fb.GetTypeDescriptor ().TypeObjectId;
                            // If several blocks share a type, each later one overwrites the
                            // property through its setter, but all of them are appended to
                            // fdiConfiguredFunctionsList.
                            if (functionBlockTable.ContainsKey(typeId))
                            {
                                ((PropertyInfo)functionBlockTable[typeId]).GetSetMethod().Invoke(this, new object[] { fb });

                                fdiConfiguredFunctionsList.Add(fb);
                            }
                        }
                    }
                }

                // Stator is always added before Rotor: both found gives [Stator, Rotor], only the
                // rotor block gives [Rotor].
                if (statorFunctionBlock != null)
                {
                    configuredFunctions.Add(FunctionBlock.Stator);
                    statorACTBlock = new GITFunctionBlock(statorFunctionBlock);
                }

                if (rotorFunctionBlock != null)
                {
                    configuredFunctions.Add(FunctionBlock.Rotor);
                    rotorACTBlock = new GITFunctionBlock(rotorFunctionBlock);
                }
            }

            return configuredFunctions;
        }

        /// <summary>
        /// Returns the live list, which a resync clears and refills.
        /// </summary>
        public List<IFunctionBlock> GetFDIConfiguredFunctions()
        {
            return fdiConfiguredFunctionsList;
        }

        /// <summary>
        /// Get the input signals of the function blocks.
        /// </summary>
        /// <returns>ISignal[]</returns>
        public ISignal[] GetInputSignals(FunctionBlock functionBlock)
        {
            ISignal[] inputSignals = null;
            // Requires the requested block to have been found by GetFDIFunctions; any other enum
            // value returns null and leaves parentBlock unchanged.
            if (functionBlock == FunctionBlock.Stator)
            {
                inputSignals = statorFunctionBlock.GetSignals(Direction.Input);
                parentBlock = statorACTBlock;
            }
            if (functionBlock == FunctionBlock.Rotor)
            {
                inputSignals = rotorFunctionBlock.GetSignals(Direction.Input);
                parentBlock = rotorACTBlock;
            }
            return inputSignals;
        }

        /// <summary>
        /// Get the output signals of the function blocks.
        /// </summary>
        /// <returns>ISignal[]</returns>
        public ISignal[] GetOutputSignals(FunctionBlock functionBlock)
        {
            // Same selection as GetInputSignals for output signals, and it also moves parentBlock
            // to the chosen wrapper.
            ISignal[] outPutSignals = null;
            if (functionBlock == FunctionBlock.Stator)
            {
                outPutSignals = statorFunctionBlock.GetSignals(Direction.Output);
                parentBlock = statorACTBlock;
            }
            if (functionBlock == FunctionBlock.Rotor)
            {
                outPutSignals = rotorFunctionBlock.GetSignals(Direction.Output);
                parentBlock = rotorACTBlock;
            }
            return outPutSignals;
        }

        /// <summary>
        /// Returns the function block of the user selection
        /// </summary>
        ///<param name="functionBlock"></param>
        public IFunctionBlock GetFunctionBlock(FunctionBlock functionBlock)
        {
            // Unlike the signal methods this leaves parentBlock untouched; it returns null for a
            // block that was not found or any other enum value.
            IFunctionBlock selectedFunctionBlock= null;
            if (functionBlock == FunctionBlock.Stator)
            {
                selectedFunctionBlock = StatorFunctionBlock;
            }
            else if (functionBlock == FunctionBlock.Rotor)
            {
                selectedFunctionBlock = RotorFunctionBlock;
            }
            return selectedFunctionBlock;
        }

		/// <summary>
        /// It is used to get the function block NSO
        /// </summary>
        /// <param name="functionBlock"></param>
        /// <returns>IPCMNavigator StructureObject</returns>
        public IPCMNavigatorStructureObject GetFunctionBlockNSO(FunctionBlock functionBlock)
        {
            IFunctionBlock cdsObject = null;
            if(functionBlock == FunctionBlock.Stator )
            {
                cdsObject = statorFunctionBlock;
            }
            if(functionBlock == FunctionBlock.Rotor )
            {
                cdsObject = rotorFunctionBlock;
            }
            IPCMNavigatorStructureObject nsoObject = null;
            // Stays null when the requested block was not found; otherwise the block's ObjectId is
            // looked up in the product breakdown structure.
            if(cdsObject != null)
            {
                nsoObject = selectedNSO.Kernel.Navigator.GetStructure (DRAVEVIO.PCM.Data.EnumTypes.DataStructureType.ProductBreakDown).GetObject (cdsObject.ObjectId);
            }
            return nsoObject;
        }

        public bool HasIEDConfigurationChanged()
        {
            // Compares against RootIED as last set by GetFDIFunctions or by the property setter.
            return configDispatcher.HasIEDConfigurationChanged(selectedNSO,RootIED);
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // The null check lets Dispose run even when Initialize never did.
            if (configDataServer != null)
                configDataServer.CDSResyncControlsEvent -= configDataServer_CDSResyncControlsEvent;
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
