using System;
using System.Collections.Generic;

namespace BrariVan.Core.BOM.Inventory
{
    /// <summary>One audit of an asset.</summary>
    public class AssetAudit
    {
        #region Public Properties
        /// <summary>The date of the audit.</summary>
        public DateTime AuditDate { get; set; }
        #endregion
    }

    #region AssetAuditCollection definition
    /// <summary>A list of <see cref="AssetAudit"/>, oldest first.</summary>
    public class AssetAuditCollection : List<AssetAudit>
    {
    }
    #endregion
}
