using System.Collections.Generic;

namespace BrariVan.Core.BOM.HelpDesk
{
    /// <summary>A work order type, subtype or category.</summary>
    public class WorkOrderType
    {
        #region Public Properties
        /// <summary>The id.</summary>
        public int Id { get; internal set; }

        /// <summary>The type name.</summary>
        public string Name { get; set; }

        /// <summary>The id of the parent type; null for a top-level type.</summary>
        public int? ParentId { get; set; }
        #endregion
    }

    #region WorkOrderTypeCollection definition
    /// <summary>A list of <see cref="WorkOrderType"/>.</summary>
    public class WorkOrderTypeCollection : List<WorkOrderType>
    {
    }
    #endregion
}
