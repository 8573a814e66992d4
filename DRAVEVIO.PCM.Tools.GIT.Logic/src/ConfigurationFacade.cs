using System;
using System.Collections;
using System.Collections.Generic;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using DRAVEVIO.PCM.Tools.GIT.IDataAccess;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.CDSInterfaces.InstanceData;

namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    /// <summary>
    /// Configuration facade
    /// </summary>
    public class ConfigurationFacade
    {
        #region Fields

        /// <summary>
        /// One facade per navigator object. An entry stays alive until RemoveConfigurationFacade is
        /// called.
        /// </summary>
        private static Hashtable configurationFacades = new Hashtable();

        private ICDSHelper cDSHelper;
        private List<FunctionDetail> configuredFunctionBlockNames;
        private bool isConfigurationChanged;

        #endregion

        #region Event

        /// <summary>
        /// Occurs when the configuration has been changed
        /// </summary>
        public event EventHandler ConfigurationChanged;

        /// <summary>
        /// Occurs when [config facade config changed].
        /// </summary>
        public event ConfigFacadeConfigurationChanged ConfigFacade_ConfigurationChanged;

        #endregion

        #region Constructors

        private ConfigurationFacade()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the configured function block names.
        /// </summary>
        /// <returns>Returns list of function details</returns>
        public List<FunctionDetail> GetConfiguredFunctionBlocks()
        {
            // Sorts by the FunctionDetail "Name" property, which includes the localized function
            // prefix.
            PropertyComparer<FunctionDetail> comp = new PropertyComparer<FunctionDetail>("Name");

            // A new list is built on every call, so a list returned earlier is never changed
            // afterwards.
            configuredFunctionBlockNames = new List<FunctionDetail>();

            List<IFunctionBlock> functionBlocks = cDSHelper.GetFDIConfiguredFunctions();
            IFunctionBlock statorfb = cDSHelper.GetFunctionBlock(FunctionBlock.Stator);
            IFunctionBlock rotorfb = cDSHelper.GetFunctionBlock(FunctionBlock.Rotor);

            foreach (IFunctionBlock fb in functionBlocks)
            {
                // Matching is by name only, so every configured instance with the stator's name is
                // listed. A block whose name matches both the stator and the rotor is added twice.
                if (statorfb != null && fb.Name == statorfb.Name)
                {
                    configuredFunctionBlockNames.Add(new FunctionDetail(FunctionBlock.Stator,
                                                                        Dyn_Resources.STATOR_FUNCTION_NAME + " - " + fb.Name + ":" + fb.InstanceNumber));
                }

                if (rotorfb != null && fb.Name == rotorfb.Name)
                {
                    configuredFunctionBlockNames.Add(new FunctionDetail(FunctionBlock.Rotor,
                                                                        Dyn_Resources.ROTOR_FUNCTION_NAME + " - " + fb.Name + ":" + fb.InstanceNumber));
                }
            }

            if (comp != null)
            {
                configuredFunctionBlockNames.Sort(comp.Compare);
            }
            return configuredFunctionBlockNames;
        }

        /// <summary>
        /// Gets the function block name with instance number
        /// </summary>
        /// <param name="selectedFunction">selected function</param>
        /// <returns>returns function block name with instance number</returns>
        public string GetFunctionBlockNameWithInstanceNumber(FunctionBlock selectedFunction)
        {
            string returnString = string.Empty;
            switch (selectedFunction)
            {
                case FunctionBlock.Stator:
                    IFunctionBlock statorfb = cDSHelper.GetFunctionBlock(FunctionBlock.Stator);
                    // Assumes the block exists for the selected function. A missing block would
                    // throw here rather than return empty.
                    returnString = statorfb.Name + ":" + statorfb.InstanceNumber;
                    break;
                case FunctionBlock.Rotor:
                    IFunctionBlock rotorfb = cDSHelper.GetFunctionBlock(FunctionBlock.Rotor);
                    returnString = rotorfb.Name + ":" + rotorfb.InstanceNumber;
                    break;
                default:
                    break;
            }
            return returnString;
        }

        /// <summary>
        /// Gets the configuration facade for the specified NSO
        /// </summary>
        /// <param name="nso">IPCMNavigatorStructureObject</param>
        /// <returns>Configuration facade</returns>
        public static ConfigurationFacade GetConfigurationFacade(IPCMNavigatorStructureObject nso)
        {
            if (configurationFacades.Contains(nso))
            {
                return (ConfigurationFacade)configurationFacades[nso];
            }

            ConfigurationFacade configFacade = new ConfigurationFacade();
            // The facade is stored before its helper is assigned.
            configurationFacades.Add(nso, configFacade);

            // Sets the cds helper
            configFacade.cDSHelper = DataAccessFactory.GetDataAccessFactory(nso).GetCDSHelper();
            // The subscription is never removed, even by RemoveConfigurationFacade. The helper's
            // event keeps a reference to the facade.
            configFacade.cDSHelper.ConfigDataServer_ConfigurationChanged += configFacade.cDSHelper_ConfigDataServer_ConfigurationChanged;
            return configFacade;
        }
        /// <summary>
        /// Raised when [config data server_ configuration changed]
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void cDSHelper_ConfigDataServer_ConfigurationChanged(object sender, EventArgs e)
        {
            // The flag stays set until a caller resets IsConfigurationChanged.
            isConfigurationChanged = true;
            if (ConfigFacade_ConfigurationChanged != null)
            {
                ConfigFacade_ConfigurationChanged();
            }
        }

        /// <summary>
        /// Removes the configuration facade
        /// </summary>
        /// <param name="selectedNSO">selected NSO</param>
        public static void RemoveConfigurationFacade(IPCMNavigatorStructureObject selectedNSO)
        {
            if (selectedNSO != null && configurationFacades.Contains(selectedNSO))
            {
                configurationFacades.Remove(selectedNSO);
            }
        }

        /// <summary>
        /// Checks whether the ied configuration has been changed
        /// </summary>
        /// <returns>True if has changed otherwise false</returns>
        public bool HasConfigurationChanged()
        {
            // The change query is made fresh on every call. The event is raised only when a change
            // is reported.
            bool configurationHasChanged = cDSHelper.HasIEDConfigurationChanged();
            if (configurationHasChanged && ConfigurationChanged != null)
            {
                ConfigurationChanged(this, EventArgs.Empty);
            }
            return configurationHasChanged;
        }

        /// <summary>
        /// Gets the name of the function block with instance number terminal id.
        /// </summary>
        /// <param name="selectedNSO">selected NSO</param>
        /// <returns>name , instance nuumber of fb with terminal id</returns>
        public string GetFunctionBlockNameWithInstanceNumberTerminalId(IPCMNavigatorStructureObject selectedNSO)
        {
            // Uses the terminal-id helper of the given object, not this facade's own helper.
            IFunctionBlock functionBlock = DataAccessFactory.GetDataAccessFactory(selectedNSO).GetCdsTerminalIdHelper().FunctionBlockCdsInstance;
            return functionBlock.Name + ":" + functionBlock.InstanceNumber;
        } 
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether this instance is configuration changed.
        /// </summary>
        /// <value>true if this instance is configuration changed; otherwise, false.</value>
        public bool IsConfigurationChanged
        {
          get { return isConfigurationChanged; }
          set { isConfigurationChanged = value; }
        }
        #endregion
    }
}
