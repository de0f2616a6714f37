namespace BrariVan.Core.BOM.Inventory
{
    /// <summary>A location.</summary>
    public class Location
    {
        #region Public Properties
        /// <summary>The location name.</summary>
        public string Name { get; set; }
        #endregion
    }
}
