using System.Collections.Generic;

namespace BrariVan.Core.BOM.Inventory
{
    /// <summary>An audited program found on an asset.</summary>
    public class AuditedSoftware
    {
        #region Public Properties
        /// <summary>The asset the program was found on.</summary>
        public Asset Asset { get; set; }
        #endregion
    }

    #region AuditedSoftwareCollection definition
    /// <summary>A list of <see cref="AuditedSoftware"/>.</summary>
    public class AuditedSoftwareCollection : List<AuditedSoftware>
    {
    }
    #endregion
}
