/*
 * Supplies the key arrays passed to HelpDeskConfigurationManager.GetSLaMConfiguration, one per
 * license event. Each array joins with "." into a template key, so LicenseExpiredKeys selects the
 * row keyed SLaM.LicenseExpired.
 */
namespace BrariVan.Business.HelpDesk
{
    /// <summary>The keys of the SLaM work-order templates, one set per license event.</summary>
    public static class SLaMWorkOrderTemplate
    {
        public static readonly string[] LicenseExpiredKeys = { "SLaM", "LicenseExpired" };
        public static readonly string[] LicenseExpiringKeys = { "SLaM", "LicenseExpiring" };
        public static readonly string[] UnderLicenseTitleKeys = { "SLaM", "UnderLicenseTitle" };
        public static readonly string[] LicenseUsageKeys = { "SLaM", "LicenseUsage" };
        public static readonly string[] AssetLicenseRevokedKeys = { "SLaM", "AssetLicenseRevoked" };
        public static readonly string[] LicenseRetiredKeys = { "SLaM", "LicenseRetired" };
        public static readonly string[] LicenseDeletedKeys = { "SLaM", "LicenseDeleted" };
    }
}
