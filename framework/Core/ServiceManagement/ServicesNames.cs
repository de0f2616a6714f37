namespace BrariVan.Core.ServiceManagement
{
    /// <summary>The names of the product's services.</summary>
    public static class ServicesNames
    {
        /// <summary>The software licensing monitor.</summary>
        public const string SoftwareLicensingMonitor = "SoftwareLicensingMonitor";
    }
}
