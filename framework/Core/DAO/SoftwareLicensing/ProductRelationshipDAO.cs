using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.SoftwareLicensing
{
    /// <summary>
    /// Reads the master item (product) a title can be related to, from PRODUCT.
    /// </summary>
    public class ProductRelationshipDAO : DAOBase
    {
        private static readonly ProductRelationshipDAO _instance = new ProductRelationshipDAO();

        /// <summary>The DAO.</summary>
        public static ProductRelationshipDAO Instance()
        {
            return _instance;
        }

        /// <summary>The master item (product) with the id, or null.</summary>
        public ProductRelationship Retrieve(DBSession session, object id)
        {
            foreach (object[] row in Query(session, "select PRODUCT_ID, NAME, TYPE from PRODUCT where PRODUCT_ID = @p0", id))
            {
                return new ProductRelationship { Id = (int)row[0], Name = (string)row[1], Type = (string)row[2] };
            }
            return null;
        }
    }
}
