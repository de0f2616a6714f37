using System.Collections.Generic;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
    /// <summary>A software license source type (master table entry).</summary>
    public class SoftwareLicenseSourceType : ReferenceData
    {
    }

    #region SoftwareLicenseSourceTypeCollection definition
    /// <summary>A list of <see cref="SoftwareLicenseSourceType"/>.</summary>
    public class SoftwareLicenseSourceTypeCollection : List<SoftwareLicenseSourceType>
    {
    }
    #endregion
}
