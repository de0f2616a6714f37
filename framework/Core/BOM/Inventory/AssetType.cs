namespace BrariVan.Core.BOM.Inventory
{
    /// <summary>An asset type.</summary>
    public class AssetType
    {
        #region Public Properties
        /// <summary>The type name in the user's language.</summary>
        public string LocalizedName { get; set; }
        #endregion
    }
}
