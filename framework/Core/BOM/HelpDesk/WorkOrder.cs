using System;

using BrariVan.Core.BOM.Administration;

namespace BrariVan.Core.BOM.HelpDesk
{
    /// <summary>The base of the help desk work orders.</summary>
    public abstract class WorkOrder
    {
        #region Constructor
        /// <summary>Creates a work order with no notes and the default user defined fields.</summary>
        protected WorkOrder()
        {
            IssueDescriptionNotes = new IssueDescriptionWorkOrderNoteCollection();
            UserDefinedFields = new UserDefinedFieldsTable();
        }
        #endregion

        #region Events
        /// <summary>Raised by <see cref="NotifyIdChanged"/> once the work order has its stored id.</summary>
        public event EventHandler IdChanged;
        #endregion

        #region Public Properties
        /// <summary>The id.</summary>
        public int Id { get; internal set; }

        /// <summary>The notes describing the issue.</summary>
        public IssueDescriptionWorkOrderNoteCollection IssueDescriptionNotes { get; }

        /// <summary>The priority.</summary>
        public PriorityInfo Priority { get; set; }

        /// <summary>The summary line.</summary>
        public string Summary { get; set; }

        /// <summary>The top-level work order type.</summary>
        public WorkOrderTypeInfo Type { get; set; }

        /// <summary>The work order subtype.</summary>
        public WorkOrderTypeInfo SubType { get; set; }

        /// <summary>The work order category.</summary>
        public WorkOrderTypeInfo Category { get; set; }

        /// <summary>The user defined fields.</summary>
        public UserDefinedFieldsTable UserDefinedFields { get; }

        /// <summary>The technician the work order is assigned to.</summary>
        public TechnicianInfo AssignedTechnician { get; set; }
        #endregion

        #region Public Methods
        /// <summary>Raises <see cref="IdChanged"/>.</summary>
        public void NotifyIdChanged()
        {
            EventHandler handler = IdChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
        #endregion
    }
}
