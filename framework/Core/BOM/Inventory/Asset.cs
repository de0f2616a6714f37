namespace BrariVan.Core.BOM.Inventory
{
    /// <summary>An inventory asset.</summary>
    public class Asset
    {
        #region Constructor
        /// <summary>Creates an asset with an empty audit list.</summary>
        public Asset()
        {
            Audits = new AssetAuditCollection();
        }
        #endregion

        #region Public Properties
        /// <summary>The id.</summary>
        public int Id { get; internal set; }

        /// <summary>The asset identifier.</summary>
        public string Identifier { get; set; }

        /// <summary>The asset name.</summary>
        public string Name { get; set; }

        /// <summary>True once the asset is retired.</summary>
        public bool IsRetired { get; set; }

        /// <summary>The asset's department.</summary>
        public Department Department { get; set; }

        /// <summary>The asset's department number.</summary>
        public DepartmentNumber DepartmentNumber { get; set; }

        /// <summary>The asset's location.</summary>
        public Location Location { get; set; }

        /// <summary>The asset type.</summary>
        public AssetType Type { get; set; }

        /// <summary>The audits of the asset, oldest first.</summary>
        public AssetAuditCollection Audits { get; }

        /// <summary>The asset's user.</summary>
        public AssetUser User { get; set; }
        #endregion
    }
}
