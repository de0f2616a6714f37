using System;
using System.Collections;

using BrariVan.Core.BOM.Administration;
using BrariVan.Core.BOM.HelpDesk;

namespace BrariVan.Business.HelpDesk
{
    /// <summary>
    /// A SLaM work-order template (a row of SLAM_WORKORDER_TEMPLATE). It holds the connection it
    /// was read through: the selected priority is looked up in PRIORITY on first use, and Dispose
    /// closes the connection.
    /// </summary>
    public class SlamWorkOrderTemplateConfiguration : IDisposable
    {
        #region Private Fields
        private BrariVan.Core.DataAccess.DataAccess _dataAccess;
        private readonly int? _priorityId;
        private PriorityInfo _priority;
        #endregion

        #region Constructor
        /// <summary>Takes the template's values from its row, and its connection over.</summary>
        internal SlamWorkOrderTemplateConfiguration(BrariVan.Core.DataAccess.DataAccess dataAccess, object[] row)
        {
            _dataAccess = dataAccess;
            IsWorkOrderGenerationEnabled = (bool)row[0];
            TaskType = (string)row[1];
            SubTaskType = (string)row[2];
            Category = (string)row[3];
            Description = (string)row[4];
            _priorityId = (int?)row[5];
            WorkOrderSummary = (string)row[6];
            LookupInfo1Selected = new LookupInfo((string)row[7]);
            LookupInfo2Selected = new LookupInfo((string)row[8]);
            TechnicianSelected = String.IsNullOrEmpty((string)row[9]) ? null : new TechnicianInfo((string)row[9]);
            NotifyDaysPend = (int)row[10];
            NotifyUsageLevel = (int)row[11];
        }
        #endregion

        #region Public Properties
        /// <summary>Whether the event raises work orders.</summary>
        public bool IsWorkOrderGenerationEnabled { get; private set; }

        /// <summary>How many days ahead a license expiration is reported.</summary>
        public int NotifyDaysPend { get; private set; }

        /// <summary>The usage percentage from which a title is reported.</summary>
        public int NotifyUsageLevel { get; private set; }

        /// <summary>The name of the work order's top-level type.</summary>
        public string TaskType { get; private set; }

        /// <summary>The name of the work order's subtype.</summary>
        public string SubTaskType { get; private set; }

        /// <summary>The name of the work order's category.</summary>
        public string Category { get; private set; }

        /// <summary>The text added to the work order's issue description.</summary>
        public string Description { get; private set; }

        /// <summary>The work order's summary line.</summary>
        public string WorkOrderSummary { get; private set; }

        /// <summary>The work order's priority; null when none is chosen.</summary>
        public PriorityInfo PrioritySelected
        {
            get
            {
                if (_priority == null && _priorityId.HasValue)
                {
                    IList rows = _dataAccess.Query(null, "select PRIORITY_ID, NAME from PRIORITY where PRIORITY_ID = @p0", _priorityId.Value);
                    if (rows.Count > 0)
                    {
                        _priority = new PriorityInfo();
                        _priority.Id = (int)((object[])rows[0])[0];
                        _priority.Name = (string)((object[])rows[0])[1];
                    }
                }
                return _priority;
            }
        }

        /// <summary>The value of the first SLaM user-defined field.</summary>
        public LookupInfo LookupInfo1Selected { get; private set; }

        /// <summary>The value of the second SLaM user-defined field.</summary>
        public LookupInfo LookupInfo2Selected { get; private set; }

        /// <summary>The technician the work order is assigned to; null when none is chosen.</summary>
        public TechnicianInfo TechnicianSelected { get; private set; }
        #endregion

        #region IDisposable
        /// <summary>Closes the template's connection.</summary>
        public void Dispose()
        {
            if (_dataAccess != null)
            {
                _dataAccess.Dispose();
                _dataAccess = null;
            }
        }
        #endregion
    }
}
