namespace BrariVan.Core.BOM.HelpDesk
{
    /// <summary>The id and name of a work order type, subtype or category.</summary>
    public class WorkOrderTypeInfo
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
}
