using System.Collections.Generic;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
    /// <summary>A software license type (master table entry).</summary>
    public class SoftwareLicenseType : ReferenceData
    {
    }

    #region SoftwareLicenseTypeCollection definition
    /// <summary>A list of <see cref="SoftwareLicenseType"/>.</summary>
    public class SoftwareLicenseTypeCollection : List<SoftwareLicenseType>
    {
    }
    #endregion
}
