using System.Collections.Generic;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
    /// <summary>The id and description of a software license.</summary>
    public class SoftwareLicenseInfo
    {
        #region Public Properties
        /// <summary>The id.</summary>
        public int Id { get; internal set; }

        /// <summary>The license description.</summary>
        public string Description { get; set; }
        #endregion
    }

    #region SoftwareLicenseInfoCollection definition
    /// <summary>A list of <see cref="SoftwareLicenseInfo"/>.</summary>
    public class SoftwareLicenseInfoCollection : List<SoftwareLicenseInfo>
    {
    }
    #endregion
}
