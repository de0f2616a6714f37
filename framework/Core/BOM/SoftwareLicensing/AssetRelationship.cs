namespace BrariVan.Core.BOM.SoftwareLicensing
{
    /// <summary>A reference to an asset associated with a software license.</summary>
    public class AssetRelationship
    {
        #region Constructors
        /// <summary>Creates an empty relationship.</summary>
        public AssetRelationship()
        {
        }

        /// <summary>Creates a relationship to the asset the representation shows.</summary>
        public AssetRelationship(AssetRepresentation representation)
        {
            Id = representation.AssetId;
            HasSoftwareTitle = representation.HasSoftwareTitle;
        }
        #endregion

        #region Public Properties
        /// <summary>The asset id.</summary>
        public int Id { get; internal set; }

        /// <summary>True when the asset has the license's software title installed.</summary>
        public bool HasSoftwareTitle { get; set; }
        #endregion
    }
}
