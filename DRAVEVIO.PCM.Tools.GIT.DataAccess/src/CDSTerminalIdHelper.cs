/*
 * Locates a terminal function block in the root IED of a selected navigator object, first by a
 * fixed type ID and, failing that, by the type ID the type data provider returns for
 * FunctionBlock.V010_TERMINAL. Initialize stores the navigator object and provider and resolves
 * the root IED once, so both lookups use that IED until Initialize runs again.
 * FunctionBlockCdsInstance returns the block itself and GetHMIFunctionBlockNSO returns its object
 * in the product breakdown structure; both write the shared functionBlockCdsInstance field.
 */
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.CDSInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.CDSInterfaces.InstanceData;
using DRAVEVIO.PCM.PCMInterfaces.CDSInterfaces.TypeData;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using DRAVEVIO.PCM.Tools.GIT.GITInterfaces;
using DRAVEVIO.PCM.Tools.GIT.IDataAccess;
using System;

namespace DRAVEVIO.PCM.Tools.GIT.DataAccess
{
    public class CDSTerminalIdHelper : ICDSTerminalIdHelper, IDisposable
    {
        #region "Private Members"

        private IPCMNavigatorStructureObject selectedIEDNso;
        private IPCMConfigurationDataServer configDataServer;
        private IIED rootIED;
        /// <summary>
        /// Kept between calls: the getter only tries the fallback type while this is null, so once
        /// a block is found later calls skip the fallback.
        /// </summary>
        private IFunctionBlock functionBlockCdsInstance;
        private IGITTypeDataProvider gITTypeDataProvider;
        #endregion

        #region "Public Properties"

        public IFunctionBlock FunctionBlockCdsInstance
        {
            get
            {
                var applications = rootIED.Applications;
                // This if has no braces and governs the whole foreach; with no applications the
                // getter returns the field as it already is.
                if (applications.Length > 0)

                    foreach (var app in applications)
                    {
                        var blocks = rootIED.GetFunctions(app);

                        // The break stops at the first match within one application, but a match
                        // in a later application still replaces it.
                        foreach (var myBlock in blocks)
                            if (myBlock.GetTypeDescriptor().TypeObjectId == new Guid ("307934d2-58da-4e91-b08d-0d203b91789d")) { functionBlockCdsInstance = myBlock; break; }

                        //was never configured so need to check the type to get the
                        //Terminal ID
                        if (functionBlockCdsInstance == null)
                        {
                            // The fallback type is asked for per application, each time the field
                            // is still empty.
                            var newIDTerminal = GetNewGuidOFTerminalID();

                            foreach (var myBlock in blocks)
                                if (myBlock.GetTypeDescriptor().TypeObjectId == newIDTerminal) { functionBlockCdsInstance = myBlock; break; }
                        }
                    }

                return functionBlockCdsInstance;
            }
        }

        #endregion

        #region "Public Methods"

        public void Initialize(IPCMNavigatorStructureObject selectedIEDNso,IGITTypeDataProvider gITTypeProvider)
        {
            this.selectedIEDNso = selectedIEDNso;
            configDataServer = selectedIEDNso.Kernel.GetServiceTool("ConfigurationDataServer") as IPCMConfigurationDataServer;
            // The root IED is fetched once here, not on each lookup.
            rootIED = configDataServer.GetRootIEDObject(this.selectedIEDNso);
            gITTypeDataProvider = gITTypeProvider;
        }

        /// <summary>
        /// Gets th IPCMNavigatorStructureObject of the function block in a select ied 
        /// </summary>
        /// <returns>IPCMNavigatorStructureObject</returns>
        public IPCMNavigatorStructureObject GetHMIFunctionBlockNSO()
        {
            var applications = rootIED.Applications;
            IPCMNavigatorStructureObject selectedFunctionNso = null;
            // With no applications the result is null.
            if (applications.Length > 0)

                foreach (var app in applications)
                {
                    var blocks = rootIED.GetFunctions(app);

                    // There is no break here, so the last matching block in an application wins,
                    // and a match in a later application replaces an earlier one.
                    foreach (var myBlock in blocks)
                    {
                        if (myBlock.GetTypeDescriptor().TypeObjectId == new Guid("307934d2-58da-4e91-b08d-0d203b91789d"))
                        {
                            functionBlockCdsInstance = myBlock;
                            selectedFunctionNso = selectedIEDNso.Kernel.Navigator.GetStructure(DRAVEVIO.PCM.Data.EnumTypes.DataStructureType.ProductBreakDown).GetObject(myBlock.ObjectId);
                        }
                    }

                    //was never configured so need to check the type to get the
                    //Terminal ID
                    if (selectedFunctionNso == null)
                    {
                        // The fallback runs only while no navigator object has been found so far.
                        var newIDTerminal = GetNewGuidOFTerminalID();

                        foreach (var myBlock in blocks)
                            if (myBlock.GetTypeDescriptor().TypeObjectId == newIDTerminal) { functionBlockCdsInstance = myBlock;
                                selectedFunctionNso = selectedIEDNso.Kernel.Navigator.GetStructure(DRAVEVIO.PCM.Data.EnumTypes.DataStructureType.ProductBreakDown).GetObject(myBlock.ObjectId);
                            }
                    }
                }

            return selectedFunctionNso;
        }

        /// <summary>
        /// Get new Function Block Guid, when selected from the top most menu
        /// </summary>
        private Guid GetNewGuidOFTerminalID()
        {
            return gITTypeDataProvider.GetIFunctionBlockTypeGuid(FunctionBlock.V010_TERMINAL);
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Only references are dropped; there is no event subscription to remove, and the type
            // data provider reference is kept.
            selectedIEDNso = null;
            configDataServer = null;
            rootIED = null;
            functionBlockCdsInstance = null;
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
