using System;
using System.Collections.Generic;

namespace BrariVan.Core.BOM.Purchasing
{
    /// <summary>A purchase order.</summary>
    public class PurchaseOrder
    {
        #region Public Properties
        /// <summary>The id.</summary>
        public int Id { get; internal set; }

        /// <summary>The purchase order number.</summary>
        public string Number { get; set; }

        /// <summary>The date the purchase order was created.</summary>
        public DateTime CreatedDate { get; set; }

        /// <summary>The vendor details.</summary>
        public VendorInformation VendorInformation { get; set; }
        #endregion
    }

    #region PurchaseOrderCollection definition
    /// <summary>A list of <see cref="PurchaseOrder"/>.</summary>
    public class PurchaseOrderCollection : List<PurchaseOrder>
    {
    }
    #endregion
}
