namespace BrariVan.Core.BOM.Assets
{
    // Holds no business object: it only keeps this namespace in existence for the `using` in SoftwareLicensingImpl.WorkOrders.cs.
    internal static class AssetsNamespacePlaceholder
    {
    }
}
