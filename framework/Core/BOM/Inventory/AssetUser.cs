namespace BrariVan.Core.BOM.Inventory
{
    /// <summary>The user of an asset.</summary>
    public class AssetUser
    {
        #region Public Properties
        /// <summary>The user's full name.</summary>
        public string FullName { get; set; }

        /// <summary>The user's department.</summary>
        public Department Department { get; set; }

        /// <summary>The user's location.</summary>
        public Location Location { get; set; }
        #endregion
    }
}
