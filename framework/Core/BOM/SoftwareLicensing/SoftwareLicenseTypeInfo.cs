using System.Collections.Generic;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
    /// <summary>The id and name of a software license type.</summary>
    public class SoftwareLicenseTypeInfo : ReferenceDataInfo
    {
    }

    #region SoftwareLicenseTypeInfoCollection definition
    /// <summary>A list of <see cref="SoftwareLicenseTypeInfo"/>.</summary>
    public class SoftwareLicenseTypeInfoCollection : List<SoftwareLicenseTypeInfo>
    {
    }
    #endregion
}
