namespace BrariVan.Core.BOM.Purchasing
{
    /// <summary>The vendor details of a purchase order.</summary>
    public class VendorInformation
    {
        #region Public Properties
        /// <summary>The vendor.</summary>
        public Vendor Vendor { get; set; }
        #endregion
    }
}
