using System.Collections.Generic;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
    /// <summary>The id and name of a software license origin.</summary>
    public class SoftwareLicenseOriginInfo : ReferenceDataInfo
    {
    }

    #region SoftwareLicenseOriginInfoCollection definition
    /// <summary>A list of <see cref="SoftwareLicenseOriginInfo"/>.</summary>
    public class SoftwareLicenseOriginInfoCollection : List<SoftwareLicenseOriginInfo>
    {
    }
    #endregion
}
