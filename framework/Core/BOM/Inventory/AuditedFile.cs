using System.Collections.Generic;

namespace BrariVan.Core.BOM.Inventory
{
    /// <summary>An audited software file found on an asset.</summary>
    public class AuditedFile
    {
        #region Public Properties
        /// <summary>The asset the software file was found on.</summary>
        public Asset Asset { get; set; }
        #endregion
    }

    #region AuditedFileCollection definition
    /// <summary>A list of <see cref="AuditedFile"/>.</summary>
    public class AuditedFileCollection : List<AuditedFile>
    {
    }
    #endregion
}
