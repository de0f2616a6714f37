/*
 * Reads the purchase orders matching a number, joined to their vendors, through a shared instance.
 * Orders come back in ascending PO_ID order. The left join keeps orders that have no vendor row,
 * and those orders get a null VendorInformation.
 */
using BrariVan.Core.BOM.Purchasing;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Purchasing
{
    /// <summary>
    /// Reads purchase orders with their vendors.
    /// </summary>
    public class PurchaseOrderDAO : DAOBase
    {
        private static readonly PurchaseOrderDAO _instance = new PurchaseOrderDAO();

        /// <summary>The DAO.</summary>
        public static PurchaseOrderDAO Instance()
        {
            return _instance;
        }

        /// <summary>The purchase orders with the number, oldest first.</summary>
        public PurchaseOrderCollection GetPurchaseOrderByNumber(DBSession session, string number)
        {
            PurchaseOrderCollection orders = new PurchaseOrderCollection();
            // The same number can match several orders, hence a collection; when none match, the
            // collection is returned empty.
            foreach (object[] row in Query(session, "select o.PO_ID, o.PO_NUMBER, o.CREATED_DATE, v.VENDOR_ID, v.NAME from PURCHASE_ORDER o " +
                "left join VENDOR v on v.VENDOR_ID = o.VENDOR_ID where o.PO_NUMBER = @p0 order by o.PO_ID", number))
            {
                orders.Add(new PurchaseOrder
                {
                    Id = (int)row[0],
                    Number = (string)row[1],
                    CreatedDate = (System.DateTime)row[2],
                    VendorInformation = row[3] == null ? null : new VendorInformation { Vendor = new Vendor { Id = (int)row[3], Name = (string)row[4] } }
                });
            }
            return orders;
        }
    }
}
