using System.Collections.Generic;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
    /// <summary>A reference to a product (master item) that can be tied to a software title.</summary>
    public class ProductRelationship
    {
        #region Public Properties
        /// <summary>The id of the related item.</summary>
        public int Id { get; internal set; }

        /// <summary>The name of the related item.</summary>
        public string Name { get; set; }

        /// <summary>The product type.</summary>
        public string Type { get; set; }
        #endregion
    }

    #region ProductRelationshipCollection definition
    /// <summary>A list of <see cref="ProductRelationship"/>.</summary>
    public class ProductRelationshipCollection : List<ProductRelationship>
    {
    }
    #endregion
}
