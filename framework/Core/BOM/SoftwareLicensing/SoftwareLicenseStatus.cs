using System.Collections.Generic;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
    /// <summary>A software license status (master table entry); ids match SoftwareLicenseStatusEnum.</summary>
    public class SoftwareLicenseStatus : ReferenceData
    {
    }

    #region SoftwareLicenseStatusCollection definition
    /// <summary>A list of <see cref="SoftwareLicenseStatus"/>.</summary>
    public class SoftwareLicenseStatusCollection : List<SoftwareLicenseStatus>
    {
        /// <summary>Returns the status whose id equals the enum value, or null.</summary>
        public SoftwareLicenseStatus FindSoftwareLicenseStatusFromEnum(SoftwareLicenseStatusEnum status)
        {
            foreach (SoftwareLicenseStatus item in this)
            {
                if (item.Id == (int)status)
                {
                    return item;
                }
            }
            return null;
        }
    }
    #endregion
}
