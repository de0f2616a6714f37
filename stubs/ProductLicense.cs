// Stand-in for the product licence service, which can't be had here: the service host asks it
// whether a licence key (a monitor's LicenseKey, e.g. "SLAM") is licensed before each monitor
// cycle. This stand-in always refuses, whatever the key, setting or date.
namespace BrariVan.Core.Licensing
{
    /// <summary>
    /// The product licence, as the service host checks it. Always refuses (see the top of this
    /// file).
    /// </summary>
    public static class ProductLicense
    {
        /// <summary>Whether the licence key is licensed: never, in this stand-in.</summary>
        public static bool IsLicensed(string licenseKey)
        {
            return false;
        }
    }
}
