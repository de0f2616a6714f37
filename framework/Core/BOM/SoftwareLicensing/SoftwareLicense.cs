using System;
using System.Collections.ObjectModel;

using BrariVan.Core.BOM.Administration;
using BrariVan.Core.BOM.Purchasing;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
    /// <summary>A software license of a software title, with the assets it is assigned to.</summary>
    public class SoftwareLicense
    {
        #region Constructor
        /// <summary>Creates a license with an empty asset list and no title.</summary>
        public SoftwareLicense()
        {
            AssociatedAssets = new AssociatedAssetCollection();
        }
        #endregion

        #region Public Properties
        /// <summary>The id.</summary>
        public int Id { get; internal set; }

        /// <summary>The title whose Licenses holds this license.</summary>
        public SoftwareTitle Title { get; internal set; }

        /// <summary>The license description.</summary>
        public string Description { get; set; }

        /// <summary>The serial number.</summary>
        public string SerialNumber { get; set; }

        /// <summary>The number of seats the license grants.</summary>
        public int LicenseCount { get; set; }

        /// <summary>True once the license is retired.</summary>
        public bool IsRetired { get; set; }

        /// <summary>True once the license has expired.</summary>
        public bool IsExpired { get; set; }

        /// <summary>The expiration date, if any.</summary>
        public DateTime? ExpirationDate { get; set; }

        /// <summary>The date the license was retired, if any.</summary>
        public DateTime? RetiredDate { get; set; }

        /// <summary>The date the license was created.</summary>
        public DateTime CreatedDate { get; set; }

        /// <summary>The date of the last change.</summary>
        public DateTime LastModifiedDate { get; set; }

        /// <summary>The technician who made the last change.</summary>
        public TechnicianInfo LastModifiedBy { get; set; }

        /// <summary>The license status.</summary>
        public SoftwareLicenseStatus Status { get; set; }

        /// <summary>How the license came to exist.</summary>
        public SoftwareLicenseOrigin Origin { get; set; }

        /// <summary>The license type.</summary>
        public SoftwareLicenseType Type { get; set; }

        /// <summary>The license source type.</summary>
        public SoftwareLicenseSourceType SourceType { get; set; }

        /// <summary>The id of the license this one renews or upgrades, if any.</summary>
        public int? PreviousLicenseId { get; set; }

        /// <summary>The id shared by a license and its renewals and upgrades, if any.</summary>
        public int? FamilyId { get; set; }

        /// <summary>True once the license's expiry has been handled (its work order raised).</summary>
        public bool WorkOrderForExpired { get; set; }

        /// <summary>The purchase order the license was bought under; null when none.</summary>
        public PurchaseInformation PurchaseInformation { get; set; }

        /// <summary>The vendor the license was bought from.</summary>
        public Vendor Vendor { get; set; }

        /// <summary>The assets the license is assigned to.</summary>
        public AssociatedAssetCollection AssociatedAssets { get; }
        #endregion

        #region Public Methods
        /// <summary>Returns a copy with Id 0 and no title; when deep, the associated assets are cloned too.</summary>
        public object Clone(bool deep, bool asNew)
        {
            SoftwareLicense copy = new SoftwareLicense();
            copy.Description = Description;
            copy.SerialNumber = SerialNumber;
            copy.LicenseCount = LicenseCount;
            copy.IsRetired = IsRetired;
            copy.IsExpired = IsExpired;
            copy.ExpirationDate = ExpirationDate;
            copy.RetiredDate = RetiredDate;
            copy.CreatedDate = CreatedDate;
            copy.LastModifiedDate = LastModifiedDate;
            copy.LastModifiedBy = LastModifiedBy;
            copy.Status = Status;
            copy.Origin = Origin;
            copy.Type = Type;
            copy.SourceType = SourceType;
            copy.PreviousLicenseId = PreviousLicenseId;
            copy.FamilyId = FamilyId;
            copy.WorkOrderForExpired = WorkOrderForExpired;
            copy.Vendor = Vendor;
            if (PurchaseInformation != null)
            {
                copy.PurchaseInformation = new PurchaseInformation();
                copy.PurchaseInformation.PurchaseOrderNumber = PurchaseInformation.PurchaseOrderNumber;
                copy.PurchaseInformation.PurchaseOrderDate = PurchaseInformation.PurchaseOrderDate;
            }
            foreach (AssociatedAsset asset in AssociatedAssets)
            {
                copy.AssociatedAssets.Add(deep ? (AssociatedAsset)asset.Clone(deep, asNew) : asset);
            }
            return copy;
        }
        #endregion
    }

    #region SoftwareLicenseCollection definition
    /// <summary>A list of <see cref="SoftwareLicense"/>; a license added to a title's list gets that title.</summary>
    public class SoftwareLicenseCollection : Collection<SoftwareLicense>
    {
        private readonly SoftwareTitle _owner;

        /// <summary>Creates a collection with no owning title.</summary>
        public SoftwareLicenseCollection()
        {
        }

        /// <summary>Creates the license list of the given title.</summary>
        internal SoftwareLicenseCollection(SoftwareTitle owner)
        {
            _owner = owner;
        }

        /// <summary>Inserts the license and, when owned, sets its title.</summary>
        protected override void InsertItem(int index, SoftwareLicense item)
        {
            SetTitle(item);
            base.InsertItem(index, item);
        }

        /// <summary>Replaces the license and, when owned, sets its title.</summary>
        protected override void SetItem(int index, SoftwareLicense item)
        {
            SetTitle(item);
            base.SetItem(index, item);
        }

        private void SetTitle(SoftwareLicense item)
        {
            if (_owner != null && item != null)
            {
                item.Title = _owner;
            }
        }
    }
    #endregion
}
