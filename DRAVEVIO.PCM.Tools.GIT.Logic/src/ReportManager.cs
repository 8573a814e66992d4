/*
 * Picks the report builder that matches a record's report type and hands the finished report to a
 * reporting helper obtained from the data access factory for the selected object. Also holds
 * SortableBindingCollection, a BindingList that sorts its items in place by a named property and
 * notifies bound controls.
 */
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using DRAVEVIO.PCM.Tools.GIT.IDataAccess;
using DRAVEVIO.PCM.Tools.GIT.Logic;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;

namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    /// <summary>
    /// Class to manage the functionality of report manager.
    /// </summary>
    public class ReportManager
    {
        #region Fields
        ReportManagerBase reportMgrBase;
        IPCMNavigatorStructureObject selectedNSO;
        IReportingToolHelper reportToolHelper;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor for report manager.
        /// </summary>
        /// <param name="selectedNSO"></param>
        public ReportManager(IPCMNavigatorStructureObject selectedNSO)
        {
            this.selectedNSO = selectedNSO;
            // The helper is resolved once per manager and reused for every report shown.
            reportToolHelper = DataAccessFactory.GetDataAccessFactory(selectedNSO).GetReportingToolHelper();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Method to show report using report manager.
        /// </summary>
        /// <param name="reportRecord"></param>
        public void ShowReport(ReportRecord reportRecord)
        {
            // For a type not listed, the field keeps whatever manager the previous call set, and
            // on a first call it is still null.
            switch (reportRecord.ReportType)
            {
                case GITReportType.Installation:
                    reportMgrBase = new InstallationReportManager(selectedNSO);
                    break;
                case GITReportType.Calibration:
                    reportMgrBase = new CalibrationReportManager(selectedNSO);
                    break;
                case GITReportType.Commissioning:                    
                    reportMgrBase = new CommissioningReportManager(selectedNSO);
                    break;
                default:
                    break;
            }
            
            // Creation and display happen in one step; the created report is not kept by this
            // class.
            reportToolHelper.ShowReport(reportMgrBase.CreateReport(reportRecord));
        }
        #endregion
    }

    /// <summary>
    /// Sort state lives in non-serialized fields, so after deserialization the list reports as
    /// unsorted with no sort property.
    /// </summary>
    [Serializable]
    public class SortableBindingCollection<T> : System.ComponentModel.BindingList<T>
    {
        [NonSerialized]
        private bool isSorted;
        [NonSerialized]
        private System.ComponentModel.ListSortDirection sortDirection;
        [NonSerialized]
        private System.ComponentModel.PropertyDescriptor sortProperty;

        protected override bool IsSortedCore
        {
            get { return isSorted; }
        }

        protected override System.ComponentModel.ListSortDirection SortDirectionCore
        {
            get { return sortDirection; }
        }

        protected override System.ComponentModel.PropertyDescriptor SortPropertyCore
        {
            get { return sortProperty; }
        }

        protected override bool SupportsSortingCore
        {
            get
            {
                return true;
            }
        }

        protected override void ApplySortCore(System.ComponentModel.PropertyDescriptor propertyDescriptor, System.ComponentModel.ListSortDirection direction)
        {
            // Sorting works only when the underlying Items list is a List<T>; otherwise the call
            // changes nothing and raises no event.
            List<T> items = Items as List<T>;
            if (items != null)
            {
                PropertyComparer<T> pc = new PropertyComparer<T>(propertyDescriptor.Name);
                items.Sort(pc);
                // Descending order is produced by an ascending sort followed by Reverse.
                if (direction == System.ComponentModel.ListSortDirection.Descending)
                    items.Reverse();
                sortProperty = propertyDescriptor;
                sortDirection = direction;
                isSorted = true;
                // A Reset change with index -1 tells bound controls to reload the whole list
                // rather than a single item.
                OnListChanged(new System.ComponentModel.ListChangedEventArgs(System.ComponentModel.ListChangedType.Reset, -1));
            }
        }
    }
}
