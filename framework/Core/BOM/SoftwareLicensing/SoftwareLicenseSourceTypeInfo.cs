using System.Collections.Generic;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
    /// <summary>The id and name of a software license source type.</summary>
    public class SoftwareLicenseSourceTypeInfo : ReferenceDataInfo
    {
    }

    #region SoftwareLicenseSourceTypeInfoCollection definition
    /// <summary>A list of <see cref="SoftwareLicenseSourceTypeInfo"/>.</summary>
    public class SoftwareLicenseSourceTypeInfoCollection : List<SoftwareLicenseSourceTypeInfo>
    {
    }
    #endregion
}
