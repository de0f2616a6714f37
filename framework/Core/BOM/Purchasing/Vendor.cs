namespace BrariVan.Core.BOM.Purchasing
{
    /// <summary>A vendor goods are bought from.</summary>
    public class Vendor
    {
        #region Public Properties
        /// <summary>The id.</summary>
        public int Id { get; internal set; }

        /// <summary>The vendor name.</summary>
        public string Name { get; set; }
        #endregion
    }
}
