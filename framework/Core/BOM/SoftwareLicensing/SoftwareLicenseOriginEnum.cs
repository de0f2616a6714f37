namespace BrariVan.Core.BOM.SoftwareLicensing
{
    /// <summary>The software license origins; values equal the seeded origin ids.</summary>
    public enum SoftwareLicenseOriginEnum
    {
        /// <summary>No origin.</summary>
        None = 1,
        /// <summary>The license was purchased.</summary>
        Purchased = 2,
        /// <summary>The license was entered by hand.</summary>
        Manual = 3,
        /// <summary>The license was inferred from installations.</summary>
        InferredLicense = 4,
        /// <summary>The license renews an earlier one.</summary>
        Renewal = 5,
        /// <summary>The license upgrades an earlier one.</summary>
        Upgrade = 6
    }
}
