using System.Collections.Generic;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
    /// <summary>Whether the current user may modify a software license.</summary>
    public class SoftwareLicensePermission
    {
        #region Public Properties
        /// <summary>The software license id.</summary>
        public int Id { get; internal set; }

        /// <summary>True when the license may be modified.</summary>
        public bool CanModify { get; set; }
        #endregion
    }

    #region SoftwareLicensePermissionCollection definition
    /// <summary>A list of <see cref="SoftwareLicensePermission"/>.</summary>
    public class SoftwareLicensePermissionCollection : List<SoftwareLicensePermission>
    {
    }
    #endregion
}
