using System;
using System.Collections;

using BrariVan.Core.BOM.Administration;
using BrariVan.Core.BOM.HelpDesk;
using BrariVan.Core.DataAccess;
using BrariVan.Framework.ErrorHandling;
using BrariVan.Utility.Common;
using BrariVan.Utility.Common.Logging;

namespace BrariVan.Business.HelpDesk
{
    /// <summary>
    /// The help desk: work-order types (WORKORDER_TYPE), work orders (WORKORDER, WORKORDER_NOTE)
    /// and their assignment policies (ASSIGNMENT_POLICY). Each call runs in the session it is
    /// given, or, with a null session, in the help desk's own connection, which Dispose closes.
    /// </summary>
    public class HelpDesk : IDisposable
    {
        #region Private Fields
        private const string LoggingCategory = "HelpDesk";
        private static readonly HelpDeskConfigurationManager _configurationManager = new HelpDeskConfigurationManager();
        private readonly BrariVan.Core.DataAccess.DataAccess _dataAccess = DataAccessFactory.GetInstance();
        #endregion

        #region Constructor
        internal HelpDesk()
        {
        }
        #endregion

        #region Public Properties
        /// <summary>The help desk's settings, among them the SLaM work-order templates.</summary>
        public static HelpDeskConfigurationManager ConfigurationManager
        {
            get { return _configurationManager; }
        }
        #endregion

        #region Work order types
        /// <summary>The top-level work-order types with the given name.</summary>
        public WorkOrderTypeCollection FindWorkOrderTypesByNameAndNullParent(DBSession session, string name)
        {
            try
            {
                return ToTypes(_dataAccess.Query(session,
                    "select WORKORDER_TYPE_ID, NAME, PARENT_ID from WORKORDER_TYPE where NAME = @p0 and PARENT_ID is null order by WORKORDER_TYPE_ID", name));
            }
            catch (BaseException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Log.Error(LoggingCategory, ex);
                throw new BaseException(ex);
            }
        }

        /// <summary>The work-order types with the given name under the given parent type.</summary>
        public WorkOrderTypeCollection FindWorkOrderTypesByNameAndParent(DBSession session, string name, WorkOrderTypeInfo parent)
        {
            ValueUtility.AssertNotNullObject("parent", parent);
            try
            {
                return ToTypes(_dataAccess.Query(session,
                    "select WORKORDER_TYPE_ID, NAME, PARENT_ID from WORKORDER_TYPE where NAME = @p0 and PARENT_ID = @p1 order by WORKORDER_TYPE_ID", name, parent.Id));
            }
            catch (BaseException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Log.Error(LoggingCategory, ex);
                throw new BaseException(ex);
            }
        }

        /// <summary>The info of the work-order type with the given id, or null when there is none.</summary>
        public WorkOrderTypeInfo GetWorkOrderTypeInfo(DBSession session, int id)
        {
            try
            {
                IList rows = _dataAccess.Query(session, "select WORKORDER_TYPE_ID, NAME, PARENT_ID from WORKORDER_TYPE where WORKORDER_TYPE_ID = @p0", id);
                if (rows.Count == 0)
                {
                    return null;
                }
                object[] row = (object[])rows[0];
                WorkOrderTypeInfo info = new WorkOrderTypeInfo();
                info.Id = (int)row[0];
                info.Name = (string)row[1];
                info.ParentId = (int?)row[2];
                return info;
            }
            catch (BaseException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Log.Error(LoggingCategory, ex);
                throw new BaseException(ex);
            }
        }
        #endregion

        #region Work orders
        /// <summary>
        /// Applies the assignment policies to the work order: the policy of its most specific
        /// type (category, else subtype, else type) assigns its technician. With no matching
        /// policy the assignment is left as it is.
        /// </summary>
        public void HandlePolicyMatchingCriteriaChanged(DBSession session, WorkOrder workOrder)
        {
            ValueUtility.AssertNotNullObject("workOrder", workOrder);
            try
            {
                foreach (WorkOrderTypeInfo type in new WorkOrderTypeInfo[] { workOrder.Category, workOrder.SubType, workOrder.Type })
                {
                    if (type == null)
                    {
                        continue;
                    }
                    IList rows = _dataAccess.Query(session, "select TECHNICIAN from ASSIGNMENT_POLICY where WORKORDER_TYPE_ID = @p0 order by POLICY_ID", type.Id);
                    if (rows.Count > 0)
                    {
                        workOrder.AssignedTechnician = new TechnicianInfo((string)((object[])rows[0])[0]);
                        return;
                    }
                }
            }
            catch (BaseException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Log.Error(LoggingCategory, ex);
                throw new BaseException(ex);
            }
        }

        /// <summary>
        /// Stores a new work order (an incident is stored with kind 'Incident') with its
        /// issue-description notes, and gives it its id.
        /// </summary>
        public void PersistWorkOrder(DBSession session, WorkOrder workOrder)
        {
            ValueUtility.AssertNotNullObject("workOrder", workOrder);
            try
            {
                UserDefinedFieldList slamFields = workOrder.UserDefinedFields[UserDefinedFieldType.SLaM];
                workOrder.Id = _dataAccess.Insert(session,
                    "insert into WORKORDER (KIND, SUMMARY, TYPE_ID, SUBTYPE_ID, CATEGORY_ID, PRIORITY_ID, ASSIGNED_TECHNICIAN, SLAM_FIELD1, SLAM_FIELD2, CREATED_DATE) " +
                    "values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9)",
                    workOrder.GetType().Name,
                    workOrder.Summary,
                    workOrder.Type == null ? null : (object)workOrder.Type.Id,
                    workOrder.SubType == null ? null : (object)workOrder.SubType.Id,
                    workOrder.Category == null ? null : (object)workOrder.Category.Id,
                    workOrder.Priority == null ? null : (object)workOrder.Priority.Id,
                    workOrder.AssignedTechnician == null ? null : workOrder.AssignedTechnician.Name,
                    slamFields[0].Value,
                    slamFields[1].Value,
                    DateTime.Now);
                foreach (IssueDescriptionWorkOrderNote note in workOrder.IssueDescriptionNotes)
                {
                    _dataAccess.Execute(session, "insert into WORKORDER_NOTE (WORKORDER_ID, AUTHOR, NOTE_TEXT) values (@p0, @p1, @p2)",
                        workOrder.Id, note.Author, note.Text);
                }
            }
            catch (BaseException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Log.Error(LoggingCategory, ex);
                throw new BaseException(ex);
            }
        }
        #endregion

        #region IDisposable
        /// <summary>Closes the connection the help desk opened for calls without a session.</summary>
        public void Dispose()
        {
            _dataAccess.Dispose();
        }
        #endregion

        #region Private Methods
        private static WorkOrderTypeCollection ToTypes(IList rows)
        {
            WorkOrderTypeCollection types = new WorkOrderTypeCollection();
            foreach (object[] row in rows)
            {
                WorkOrderType type = new WorkOrderType();
                type.Id = (int)row[0];
                type.Name = (string)row[1];
                type.ParentId = (int?)row[2];
                types.Add(type);
            }
            return types;
        }
        #endregion
    }
}
