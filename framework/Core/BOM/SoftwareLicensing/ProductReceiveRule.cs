using System.Collections.Generic;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
    /// <summary>Ties a product (master item) to a software title: receiving the product adds licenses.</summary>
    public class ProductReceiveRule : TitleAssociation
    {
        #region Public Properties
        /// <summary>The associated product.</summary>
        public ProductRelationship ProductRelationship { get; set; }
        #endregion
    }

    #region ProductReceiveRuleCollection definition
    /// <summary>A list of <see cref="ProductReceiveRule"/>.</summary>
    public class ProductReceiveRuleCollection : List<ProductReceiveRule>
    {
        /// <summary>Returns a new collection of the entries whose product id is in the given ids.</summary>
        public ProductReceiveRuleCollection FindBasedOnProductIds(IdCollection productIds)
        {
            ProductReceiveRuleCollection found = new ProductReceiveRuleCollection();
            foreach (ProductReceiveRule item in this)
            {
                if (item.ProductRelationship != null && productIds.Contains(item.ProductRelationship.Id))
                {
                    found.Add(item);
                }
            }
            return found;
        }

        /// <summary>Returns the first entry whose product id is the given id, or null.</summary>
        public ProductReceiveRule FindBasedOnProductId(int productId)
        {
            foreach (ProductReceiveRule item in this)
            {
                if (item.ProductRelationship != null && item.ProductRelationship.Id == productId)
                {
                    return item;
                }
            }
            return null;
        }
    }
    #endregion
}
