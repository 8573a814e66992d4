using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using DRAVEVIO.PCM.Tools.GIT.IDataAccess;

namespace DRAVEVIO.PCM.Tools.GIT.DataAccess
{
    /// <summary>
    /// Manages operation related to PDS House Keeping.
    /// </summary>
    public class PDSHelper : IPDSHelper
    {
        /// <summary>
        /// Property name of PDS.
        /// </summary>
        private const string TABLE_NAME = "GITTable";

        /// <summary>
        /// Name of property stator report records.
        /// </summary>
        private const string STATOR_PROPERTY_NAME = "StatorReportRecords";

        /// <summary>
        /// Name of property rotor report records.
        /// </summary>
        private const string ROTOR_PROPERTY_NAME = "RotorReportRecords";
        /// <summary>
        /// Gets property table for Grounding Impedance Tester
        /// </summary>
        /// <param name="selectedNSO">selected PCM Navigator structure object</param>
        /// <returns>if property table exists returns value</returns>
        public bool HasGITPropertyTable(IPCMNavigatorStructureObject selectedNSO)
        {
            // Only the named table is checked, not the stator or rotor record properties inside
            // it.
            return selectedNSO.Dso.HasPropertyTable(TABLE_NAME);
        }

        /// <summary>
        /// Creates property table for GIT
        /// </summary>
        /// <param name="selectedNSO">selected PCM Navigator structure object</param>
       public void CreateGITPropertyTable(IPCMNavigatorStructureObject selectedNSO)
        {
            // The existence check makes repeated calls harmless, so creation happens at most once
            // per object.
            if (!selectedNSO.Dso.HasPropertyTable(TABLE_NAME))
            {
                selectedNSO.Dso.CreatePropertyTable(TABLE_NAME);
            }
        }

        /// <summary>
        /// Gets Property Table for given function block
        /// </summary>
        /// <param name="selectedNSO">NSO object</param>
        public object GetGITPropertyTable(IPCMNavigatorStructureObject selectedNSO)
        {
            // Returns null rather than throwing when the table has not been created yet. Callers
            // must handle null.
            if (selectedNSO.Dso.HasPropertyTable(TABLE_NAME))
            {
                return selectedNSO.Dso.GetPropertyTable(TABLE_NAME);
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Sets property table 
        /// </summary>
        /// <param name="selectedNSO">NSO object</param>
        public void SetGITPropertyTable(IPCMNavigatorStructureObject selectedNSO)
        {
            // This has the same effect as CreateGITPropertyTable: it only ensures the table exists
            // and stores no values.
            if (!selectedNSO.Dso.HasPropertyTable(TABLE_NAME))
            {
                selectedNSO.Dso.CreatePropertyTable(TABLE_NAME);
            }
        }

        /// <summary>
        /// Gets stator or rotor report records of the given function block.
        /// </summary>
        public object GetReportRecords(IPCMNavigatorStructureObject selectedNSO, FunctionBlock function)
        {
            // Any block other than Stator maps to the rotor property, so a new enumeration member
            // would read rotor records.
            string propertyName = function == FunctionBlock.Stator ? STATOR_PROPERTY_NAME : ROTOR_PROPERTY_NAME;

            // Null is returned both when the table is missing and when the property was never set,
            // so callers cannot tell the two cases apart.
            if (selectedNSO.Dso.HasPropertyTable(TABLE_NAME))
            {
                if (selectedNSO.Dso.HasProperty(propertyName, TABLE_NAME))
                {
                    return selectedNSO.Dso.GetPropertyValue(propertyName, TABLE_NAME);
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Sets report records for the end device function.
        /// </summary>
        public void SetReportRecords(IPCMNavigatorStructureObject selectedNSO, object recordCollection, FunctionBlock function)
        {
            string propertyName = function == FunctionBlock.Stator ? STATOR_PROPERTY_NAME : ROTOR_PROPERTY_NAME;

            // The property spec is declared once, typed as object, so any record collection type
            // can be stored. Later calls only overwrite the value.
            if (selectedNSO.Dso != null && (!selectedNSO.Dso.HasProperty(propertyName, TABLE_NAME)))
            {
                DRAVEVIO.PCM.Data.PropertySpec spec = new DRAVEVIO.PCM.Data.PropertySpec(propertyName, typeof(object));
                selectedNSO.Dso.CreatePropertySpec(spec, TABLE_NAME);
            }
            if (selectedNSO.Dso != null)
            {
                // The value is written to the named table, which this method does not create
                // itself.
                selectedNSO.Dso.SetPropertyValue(propertyName, TABLE_NAME, recordCollection);
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            System.GC.SuppressFinalize(this);
        }

        #endregion
    }
}
