using BrariVan.Core.BOM;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.SoftwareLicensing
{
    /// <summary>
    /// Reads and writes the master item rules of software titles (SL_SoftwareTitle_Product).
    /// </summary>
    public class ProductReceiveRuleDAO : TitleAssociationDAO<ProductReceiveRule, ProductReceiveRuleCollection>
    {
        private static readonly ProductReceiveRuleDAO _instance = new ProductReceiveRuleDAO();

        private ProductReceiveRuleDAO()
            : base("SL_SoftwareTitle_Product", "product_id")
        {
        }

        /// <summary>The DAO.</summary>
        public static ProductReceiveRuleDAO Instance()
        {
            return _instance;
        }

        /// <summary>The master item rules, held by any title, among the ids.</summary>
        public ProductReceiveRuleCollection FindProductsFromIdsThatAreAlreadyAssociated(DBSession session, IdCollection ids)
        {
            return FindByItemIds(session, ids);
        }

        /// <summary>The master item rules of the master item, held by any title.</summary>
        public ProductReceiveRuleCollection FindProductReceiveRuleFromProductId(DBSession session, int productId)
        {
            IdCollection ids = new IdCollection();
            ids.Add(productId);
            return FindByItemIds(session, ids);
        }

        protected override int GetItemId(ProductReceiveRule association)
        {
            return association.ProductRelationship.Id;
        }

        protected override void SetItem(DBSession session, ProductReceiveRule association, int itemId)
        {
            association.ProductRelationship = ProductRelationshipDAO.Instance().Retrieve(session, itemId);
        }
    }
}
