using System;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.BOM.HelpDesk;

namespace BrariVan.Business.HelpDesk
{
    /// <summary>A SLaM work-order template.</summary>
    public class SlamWorkOrderTemplateConfiguration : IDisposable
    {
        private const string Issue = "Open issue 'Work orders for license events: help desk, SLaM templates, localization'";

        public bool IsWorkOrderGenerationEnabled { get { throw new NotImplementedException(Issue); } }
        public int NotifyDaysPend { get { throw new NotImplementedException(Issue); } }
        public int NotifyUsageLevel { get { throw new NotImplementedException(Issue); } }
        public string TaskType { get { throw new NotImplementedException(Issue); } }
        public string SubTaskType { get { throw new NotImplementedException(Issue); } }
        public string Category { get { throw new NotImplementedException(Issue); } }
        public string Description { get { throw new NotImplementedException(Issue); } }
        public string WorkOrderSummary { get { throw new NotImplementedException(Issue); } }
        public PriorityInfo PrioritySelected { get { throw new NotImplementedException(Issue); } }
        public LookupInfo LookupInfo1Selected { get { throw new NotImplementedException(Issue); } }
        public LookupInfo LookupInfo2Selected { get { throw new NotImplementedException(Issue); } }
        public TechnicianInfo TechnicianSelected { get { throw new NotImplementedException(Issue); } }
        public void Dispose() { throw new NotImplementedException(Issue); }
    }
}
