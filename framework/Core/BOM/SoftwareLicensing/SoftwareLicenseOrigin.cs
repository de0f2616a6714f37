using System.Collections.Generic;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
    /// <summary>A software license origin (master table entry); ids match SoftwareLicenseOriginEnum.</summary>
    public class SoftwareLicenseOrigin : ReferenceData
    {
    }

    #region SoftwareLicenseOriginCollection definition
    /// <summary>A list of <see cref="SoftwareLicenseOrigin"/>.</summary>
    public class SoftwareLicenseOriginCollection : List<SoftwareLicenseOrigin>
    {
        /// <summary>Returns the origin whose id equals the enum value, or null.</summary>
        public SoftwareLicenseOrigin FindSoftwareLicenseOriginFromEnum(SoftwareLicenseOriginEnum origin)
        {
            foreach (SoftwareLicenseOrigin item in this)
            {
                if (item.Id == (int)origin)
                {
                    return item;
                }
            }
            return null;
        }
    }
    #endregion
}
