using System;
using BrariVan.Core.BOM.HelpDesk;
using BrariVan.Core.DataAccess;

namespace BrariVan.Business.HelpDesk
{
    /// <summary>
    /// The help desk: work-order types, work orders and their assignment policies.
    /// </summary>
    public class HelpDesk : IDisposable
    {
        private const string Issue = "Open issue 'Work orders for license events: help desk, SLaM templates, localization'";

        public static HelpDeskConfigurationManager ConfigurationManager { get { throw new NotImplementedException(Issue); } }
        public WorkOrderTypeCollection FindWorkOrderTypesByNameAndNullParent(DBSession session, string name) { throw new NotImplementedException(Issue); }
        public WorkOrderTypeCollection FindWorkOrderTypesByNameAndParent(DBSession session, string name, WorkOrderTypeInfo parent) { throw new NotImplementedException(Issue); }
        public WorkOrderTypeInfo GetWorkOrderTypeInfo(DBSession session, int id) { throw new NotImplementedException(Issue); }
        public void HandlePolicyMatchingCriteriaChanged(DBSession session, WorkOrder workOrder) { throw new NotImplementedException(Issue); }
        public void PersistWorkOrder(DBSession session, WorkOrder workOrder) { throw new NotImplementedException(Issue); }
        public void Dispose() { throw new NotImplementedException(Issue); }
    }
}
