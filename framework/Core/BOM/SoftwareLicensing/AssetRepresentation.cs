using System;
using System.Collections.Generic;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
    /// <summary>How an asset appears in a software title's asset list, with the license assigned to it.</summary>
    public class AssetRepresentation
    {
        #region Constructors
        /// <summary>Creates an empty representation.</summary>
        public AssetRepresentation()
        {
        }

        /// <summary>Creates a representation of the asset the relationship refers to.</summary>
        public AssetRepresentation(AssetRelationship relationship)
        {
            AssetId = relationship.Id;
            HasSoftwareTitle = relationship.HasSoftwareTitle;
        }
        #endregion

        #region Public Properties
        /// <summary>The asset id.</summary>
        public int AssetId { get; set; }

        /// <summary>The asset identifier.</summary>
        public string AssetIdentifier { get; set; }

        /// <summary>The asset name.</summary>
        public string AssetName { get; set; }

        /// <summary>The localized asset type name.</summary>
        public string AssetType { get; set; }

        /// <summary>The full name of the asset's user.</summary>
        public string UserName { get; set; }

        /// <summary>The department of the asset's user.</summary>
        public string UserDepartment { get; set; }

        /// <summary>The location of the asset's user.</summary>
        public string UserLocation { get; set; }

        /// <summary>The asset's department name.</summary>
        public string AssetDepartment { get; set; }

        /// <summary>The asset's department number.</summary>
        public string AssetDepartmentNumber { get; set; }

        /// <summary>The asset's location name.</summary>
        public string AssetLocation { get; set; }

        /// <summary>The date of the asset's latest audit, if any.</summary>
        public DateTime? LastAuditDate { get; set; }

        /// <summary>The description of the license assigned to the asset.</summary>
        public string AssignedLicense { get; set; }

        /// <summary>The id of the license assigned to the asset, if any.</summary>
        public int? AssignedLicenseId { get; set; }

        /// <summary>The serial number of the license assigned to the asset.</summary>
        public string AssignedLicenseSerialNumber { get; set; }

        /// <summary>True when the asset has the software title installed.</summary>
        public bool HasSoftwareTitle { get; set; }
        #endregion
    }

    #region AssetRepresentationCollection definition
    /// <summary>A list of <see cref="AssetRepresentation"/>.</summary>
    public class AssetRepresentationCollection : List<AssetRepresentation>
    {
        /// <summary>Returns the first representation of the given asset, or null.</summary>
        public AssetRepresentation FindAssetRepresentation(int assetId)
        {
            foreach (AssetRepresentation item in this)
            {
                if (item.AssetId == assetId)
                {
                    return item;
                }
            }
            return null;
        }
    }
    #endregion
}
