using System.Collections.Generic;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
    /// <summary>The id and name of a software license status.</summary>
    public class SoftwareLicenseStatusInfo : ReferenceDataInfo
    {
    }

    #region SoftwareLicenseStatusInfoCollection definition
    /// <summary>A list of <see cref="SoftwareLicenseStatusInfo"/>.</summary>
    public class SoftwareLicenseStatusInfoCollection : List<SoftwareLicenseStatusInfo>
    {
    }
    #endregion
}
