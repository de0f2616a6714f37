using System;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
    /// <summary>The purchase order a software license was bought under.</summary>
    public class PurchaseInformation
    {
        #region Public Properties
        /// <summary>The purchase order number.</summary>
        public string PurchaseOrderNumber { get; set; }

        /// <summary>The purchase order date.</summary>
        public DateTime? PurchaseOrderDate { get; set; }
        #endregion
    }
}
