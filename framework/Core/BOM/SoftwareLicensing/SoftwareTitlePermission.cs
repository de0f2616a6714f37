using System.Collections.Generic;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
    /// <summary>Whether the current user may modify a software title.</summary>
    public class SoftwareTitlePermission
    {
        #region Public Properties
        /// <summary>The software title id.</summary>
        public int Id { get; internal set; }

        /// <summary>True when the title may be modified.</summary>
        public bool CanModify { get; set; }
        #endregion
    }

    #region SoftwareTitlePermissionCollection definition
    /// <summary>A list of <see cref="SoftwareTitlePermission"/>.</summary>
    public class SoftwareTitlePermissionCollection : List<SoftwareTitlePermission>
    {
    }
    #endregion
}
