using System;
using System.Collections.Generic;

using BrariVan.Core.BOM.Administration;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
    /// <summary>A software title: its licenses, installation verification, product rules, assets and counts.</summary>
    public class SoftwareTitle
    {
        #region Constructor
        /// <summary>Creates a title with empty collections.</summary>
        public SoftwareTitle()
        {
            Licenses = new SoftwareLicenseCollection(this);
            ProductReceiveRules = new ProductReceiveRuleCollection();
            AssociatedAssets = new AssetRepresentationCollection();
            InstallationVerification = new InstallationVerification();
        }
        #endregion

        #region Public Properties
        /// <summary>The id.</summary>
        public int Id { get; internal set; }

        /// <summary>The title name.</summary>
        public string Name { get; set; }

        /// <summary>The publisher.</summary>
        public Publisher Publisher { get; set; }

        /// <summary>True once the title is retired.</summary>
        public bool IsRetired { get; set; }

        /// <summary>True when the last lock got the lock for the session's principal; false when another holds it, and after an unlock.</summary>
        public bool WasLocked { get; internal set; }

        /// <summary>Who holds the lock when that is another principal than the session's; empty otherwise.</summary>
        public string LockedBy { get; internal set; } = "";

        /// <summary>The date of the last change.</summary>
        public DateTime LastModifiedDate { get; set; }

        /// <summary>The technician who made the last change.</summary>
        public TechnicianInfo LastModifiedBy { get; set; }

        /// <summary>The number of licenses owned.</summary>
        public int LicenseOwned { get; set; }

        /// <summary>The number of licenses in use.</summary>
        public int LicenseUsed { get; set; }

        /// <summary>The number of assets with the title installed but no license.</summary>
        public int AssetsWithoutLicenseCount { get; set; }

        /// <summary>The number of assets with the title installed and a license.</summary>
        public int AuthorizedWithLicense { get; set; }

        /// <summary>The number of authorized assets.</summary>
        public int AuthorizedCount { get; set; }

        /// <summary>The licenses of the title.</summary>
        public SoftwareLicenseCollection Licenses { get; }

        /// <summary>The products whose receipt adds licenses to the title.</summary>
        public ProductReceiveRuleCollection ProductReceiveRules { get; }

        /// <summary>The assets that have the title installed or hold one of its licenses.</summary>
        public AssetRepresentationCollection AssociatedAssets { get; }

        /// <summary>The files and programs that show the title is installed.</summary>
        public InstallationVerification InstallationVerification { get; }
        #endregion
    }

    #region SoftwareTitleCollection definition
    /// <summary>A list of <see cref="SoftwareTitle"/>.</summary>
    public class SoftwareTitleCollection : List<SoftwareTitle>
    {
    }
    #endregion
}
