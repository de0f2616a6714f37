namespace BrariVan.Core.BOM.Inventory
{
    /// <summary>A department.</summary>
    public class Department
    {
        #region Public Properties
        /// <summary>The department name.</summary>
        public string Name { get; set; }
        #endregion
    }
}
