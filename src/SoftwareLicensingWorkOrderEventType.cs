namespace BrariVan.Business.SoftwareLicensing
{
    /// <summary>
    /// This enum defines the various software licensing events that we create workorders for.
    /// </summary>
    public enum SoftwareLicensingWorkOrderEventType
    {
        /// <summary>
        /// Title Over-use.
        /// </summary>
        TitleOverUsed = 3,
        /// <summary>
        /// License approaching expiration.
        /// </summary>
        LicensePendingExpiration = 2,
        /// <summary>
        /// Asset unauthorized for license.
        /// </summary>
        AssetUnauthorized = 8,
        /// <summary>
        /// License expired.
        /// </summary>
        LicenseExpired = 1,
        /// <summary>
        /// License retired.
        /// </summary>
        LicenseRetired = 5,
        /// <summary>
        /// License deleted.
        /// </summary>
        LicenseDeleted = 6,
        /// <summary>
        /// Title critically overused.
        /// </summary>
        TitleCriticalUsage = 4,
        /// <summary>
        /// License revoked from an asset.
        /// </summary>
        LicenseRevokedFromAsset = 7
    }
}
