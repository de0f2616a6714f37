using System;
using System.Collections.Generic;

using BrariVan.Core.BOM.Administration;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
    /// <summary>Ties an asset to a software license.</summary>
    public class AssociatedAsset
    {
        #region Public Properties
        /// <summary>The id.</summary>
        public int Id { get; internal set; }

        /// <summary>The associated asset; null for a pseudo association with no asset.</summary>
        public AssetRelationship AssetRelationship { get; set; }

        /// <summary>True when the asset holds the license (false once unlicensed).</summary>
        public bool IsLicensed { get; set; }

        /// <summary>The date the association was created.</summary>
        public DateTime CreatedDate { get; set; }

        /// <summary>The date of the last change.</summary>
        public DateTime LastModifiedDate { get; set; }

        /// <summary>The technician who made the last change.</summary>
        public TechnicianInfo LastModifiedBy { get; set; }
        #endregion

        #region Public Methods
        /// <summary>Returns a copy with Id 0; when deep, the asset relationship is copied too.</summary>
        public object Clone(bool deep, bool asNew)
        {
            AssociatedAsset copy = new AssociatedAsset();
            copy.IsLicensed = IsLicensed;
            copy.CreatedDate = CreatedDate;
            copy.LastModifiedDate = LastModifiedDate;
            copy.LastModifiedBy = LastModifiedBy;
            if (deep && AssetRelationship != null)
            {
                AssetRelationship relationship = new AssetRelationship();
                relationship.Id = AssetRelationship.Id;
                relationship.HasSoftwareTitle = AssetRelationship.HasSoftwareTitle;
                copy.AssetRelationship = relationship;
            }
            else
            {
                copy.AssetRelationship = AssetRelationship;
            }
            return copy;
        }
        #endregion
    }

    #region AssociatedAssetCollection definition
    /// <summary>A list of <see cref="AssociatedAsset"/>.</summary>
    public class AssociatedAssetCollection : List<AssociatedAsset>
    {
        /// <summary>Returns the first association with the given asset, or null.</summary>
        public AssociatedAsset FindAssociatedAsset(int assetId)
        {
            foreach (AssociatedAsset item in this)
            {
                if (item.AssetRelationship != null && item.AssetRelationship.Id == assetId)
                {
                    return item;
                }
            }
            return null;
        }
    }
    #endregion
}
