namespace BrariVan.Core.BOM.SoftwareLicensing
{
    /// <summary>The software license statuses; values equal the seeded status ids.</summary>
    public enum SoftwareLicenseStatusEnum
    {
        /// <summary>The license is in use.</summary>
        Active = 1,
        /// <summary>The license has passed its expiration date.</summary>
        Expired = 2,
        /// <summary>The license has been retired.</summary>
        Retired = 3
    }
}
