/*
 * Maps software licenses to SL_License rows, with their assets through AssociatedAssetDAO and
 * their statuses, origins, types and source types through the reference-data DAOs. Every lookup
 * that returns licenses goes through FindInTitles, which retrieves each owning title and picks the
 * license out of that title's Licenses. LoadLicenses and WriteLicenses are the title-side entry
 * points, and they share a per-collection record of stored ids kept by SetStoredIds. A write uses
 * that record to delete the rows the title no longer holds.
 */
using System;
using System.Collections.Generic;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Purchasing;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.SoftwareLicensing
{
    /// <summary>
    /// Reads and writes software licenses (SL_License). A license is a member of its title's
    /// aggregate: a license read here is the instance held by its title's Licenses, so persisting
    /// either saves the license.
    /// </summary>
    public class SoftwareLicenseDAO : DAOBase<SoftwareLicense>
    {
        /// <summary>
        /// The 22 columns in the order the values array in Write follows, one value per column. The
        /// insert leaves out the first column.
        /// </summary>
        private const string Columns = "LicenseId, TitleId, Description, SerialNumber, LicenseCount, StatusId, OriginId, TypeId, SourceTypeId, " +
            "IsRetired, RetiredDate, IsExpired, ExpirationDate, WOforExpired, PreviousLicenseId, FamilyId, PurchaseOrderNumber, PurchaseOrderDate, " +
            "VendorId, CreatedDate, LastModifiedDate, LastModifiedBy";

        private static readonly SoftwareLicenseDAO _instance = new SoftwareLicenseDAO();

        private SoftwareLicenseDAO()
        {
        }

        /// <summary>The DAO.</summary>
        public static SoftwareLicenseDAO Instance()
        {
            return _instance;
        }

        /// <summary>The license with the id, loaded with its title's aggregate, or null.</summary>
        public SoftwareLicense Retrieve(DBSession session, object id)
        {
            foreach (object[] row in Query(session, "select LicenseId, TitleId from SL_License where LicenseId = @p0", id))
            {
                // A one-row list makes FindInTitles return this license as held by its title, not
                // as a separate copy.
                return FindInTitles(session, new List<object[]> { row })[0];
            }
            return null;
        }

        /// <summary>The info of the license with the id, or null.</summary>
        public SoftwareLicenseInfo RetrieveInfo(DBSession session, object id)
        {
            foreach (object[] row in Query(session, "select LicenseId, Description from SL_License where LicenseId = @p0", id))
            {
                return new SoftwareLicenseInfo { Id = (int)row[0], Description = (string)row[1] };
            }
            return null;
        }

        /// <summary>The license an info stands for.</summary>
        public SoftwareLicense Convert(DBSession session, SoftwareLicenseInfo info)
        {
            return Retrieve(session, info.Id);
        }

        /// <summary>Licenses not retired and not yet marked expired whose expiration date is on or before the date.</summary>
        public SoftwareLicenseCollection FindExpiredSoftwareLicenses(DBSession session, DateTime date)
        {
            // In SQL, a null ExpirationDate fails the comparison, so licenses with no expiration
            // date are never returned here.
            return FindInTitles(session, Query(session, "select LicenseId, TitleId from SL_License where IsRetired = 0 and IsExpired = 0 " +
                "and ExpirationDate <= @p0 order by LicenseId", date));
        }

        /// <summary>
        /// Licenses not retired and not expired whose expiration date lies between the dates, both
        /// included, and that have no pending-expiry work order yet.
        /// </summary>
        public SoftwareLicenseCollection FindExpiringSoftwareLicenses(DBSession session, DateTime from, DateTime to)
        {
            return FindInTitles(session, Query(session, "select LicenseId, TitleId from SL_License where IsRetired = 0 and IsExpired = 0 " +
                "and ExpirationDate >= @p0 and ExpirationDate <= @p1 and WOforPendingExpiry = 0 order by LicenseId", from, to));
        }

        /// <summary>The titles of the licenses.</summary>
        public IdCollection FindSoftwareTitleIdsForLicenseIds(DBSession session, IdCollection licenseIds)
        {
            // An empty list gives "in (null)", which matches no row, so the result is empty rather
            // than an error.
            return QueryIds(session, "select distinct TitleId from SL_License where LicenseId in (" + InList(0, licenseIds) + ") order by TitleId", Values(licenseIds));
        }

        /// <summary>The licenses of the titles.</summary>
        public IdCollection FindLicenseIdsForSoftwareTitles(DBSession session, IdCollection titleIds)
        {
            return QueryIds(session, "select LicenseId from SL_License where TitleId in (" + InList(0, titleIds) + ") order by LicenseId", Values(titleIds));
        }

        /// <summary>Reads the title's licenses, with their reference data and assets, into its Licenses.</summary>
        internal void LoadLicenses(DBSession session, SoftwareTitle title)
        {
            // TitleId is read but not used below. The ordering by LicenseId fixes the order of
            // title.Licenses.
            foreach (object[] row in Query(session, "select " + Columns + " from SL_License where TitleId = @p0 order by LicenseId", title.Id))
            {
                // Each reference id is resolved through its DAO, which returns the session's
                // single instance for that row. Null creation or modification dates become
                // DateTime.MinValue.
                SoftwareLicense license = new SoftwareLicense
                {
                    Id = (int)row[0],
                    Description = (string)row[2],
                    SerialNumber = (string)row[3],
                    LicenseCount = (int)row[4],
                    Status = row[5] == null ? null : SoftwareLicenseStatusDAO.Instance().Retrieve(session, row[5]),
                    Origin = row[6] == null ? null : SoftwareLicenseOriginDAO.Instance().Retrieve(session, row[6]),
                    Type = row[7] == null ? null : SoftwareLicenseTypeDAO.Instance().Retrieve(session, row[7]),
                    SourceType = row[8] == null ? null : SoftwareLicenseSourceTypeDAO.Instance().Retrieve(session, row[8]),
                    IsRetired = (bool)row[9],
                    RetiredDate = (DateTime?)row[10],
                    IsExpired = (bool)row[11],
                    ExpirationDate = (DateTime?)row[12],
                    WorkOrderForExpired = (bool)row[13],
                    PreviousLicenseId = (int?)row[14],
                    FamilyId = (int?)row[15],
                    PurchaseInformation = row[16] == null ? null : new PurchaseInformation { PurchaseOrderNumber = (string)row[16], PurchaseOrderDate = (DateTime?)row[17] },
                    Vendor = row[18] == null ? null : ReadVendor(session, (int)row[18]),
                    CreatedDate = row[19] == null ? DateTime.MinValue : (DateTime)row[19],
                    LastModifiedDate = row[20] == null ? DateTime.MinValue : (DateTime)row[20],
                    LastModifiedBy = Technician(row[21])
                };
                // Fills the license's own AssociatedAssets collection before the license joins the
                // title.
                AssociatedAssetDAO.Instance().LoadByLicense(session, license.Id, license.AssociatedAssets);
                title.Licenses.Add(license);
            }
            // Records the ids as loaded. WriteLicenses later compares against this record to find
            // the licenses that were removed. The record is keyed by this collection instance, so
            // a collection that was never recorded yields no deletions.
            SetStoredIds(title.Licenses, IdsOf(title));
        }

        /// <summary>
        /// Stores the title's licenses and their assets: new ones are inserted, the others
        /// updated, and the stored ones the title no longer holds deleted with their assets.
        /// </summary>
        internal void WriteLicenses(DBSession session, SoftwareTitle title)
        {
            // Only ids present at load time or at the last write and now missing are counted as
            // removed. New licenses have no id yet and cannot appear here.
            IdCollection removed = GetRemovedIds(title.Licenses, IdsOf(title));
            if (removed.Count > 0)
            {
                // Placeholders start at @p1 because @p0 is the title id, which Values puts first.
                // For example, title 3 with removed {7, 9} gives "@p1, @p2" and values [3, 7, 9].
                // The TitleId condition keeps the delete within this title.
                string licenses = "select LicenseId from SL_License where TitleId = @p0 and LicenseId in (" + InList(1, removed) + ")";
                // Asset rows go first because both deletes find their licenses through SL_License.
                // Once those rows are gone, the subquery matches nothing.
                Execute(session, "delete from SL_License_Asset where LicenseId in (" + licenses + ")", Values(removed, title.Id));
                Execute(session, "delete from SL_License where LicenseId in (" + licenses + ")", Values(removed, title.Id));
            }
            foreach (SoftwareLicense license in title.Licenses)
            {
                // Inserting gives a new license its id here, so the record taken after the loop
                // includes it.
                Write(session, license);
            }
            SetStoredIds(title.Licenses, IdsOf(title));
        }

        /// <summary>The ids of the title's stored licenses.</summary>
        private static IdCollection IdsOf(SoftwareTitle title)
        {
            IdCollection ids = new IdCollection();
            foreach (SoftwareLicense license in title.Licenses)
            {
                // A license with an id of 0 or less has not been stored yet and is left out.
                if (license.Id > 0)
                {
                    ids.Add(license.Id);
                }
            }
            return ids;
        }

        /// <summary>Deletes the title's licenses and their assets.</summary>
        internal void DeleteLicenses(DBSession session, int titleId)
        {
            // Assets are deleted before licenses for the same reason as in WriteLicenses.
            Execute(session, "delete from SL_License_Asset where LicenseId in (select LicenseId from SL_License where TitleId = @p0)", titleId);
            Execute(session, "delete from SL_License where TitleId = @p0", titleId);
        }

        /// <summary>Inserts or updates the license, which must belong to a title, and stores its assets.</summary>
        protected override void Write(DBSession session, SoftwareLicense license)
        {
            // Builds the values in the same order as Columns. Index 0 is the id, which the insert
            // does not use.
            PurchaseInformation purchase = license.PurchaseInformation;
            object[] values =
            {
                license.Id, license.Title.Id, license.Description, license.SerialNumber, license.LicenseCount, IdOf(license.Status),
                IdOf(license.Origin), IdOf(license.Type), IdOf(license.SourceType), license.IsRetired, license.RetiredDate,
                license.IsExpired, license.ExpirationDate, license.WorkOrderForExpired, license.PreviousLicenseId, license.FamilyId,
                purchase == null ? null : purchase.PurchaseOrderNumber, purchase == null ? null : purchase.PurchaseOrderDate,
                license.Vendor == null ? (object)null : license.Vendor.Id, license.CreatedDate, license.LastModifiedDate,
                Name(license.LastModifiedBy)
            };
            if (license.Id > 0)
            {
                // Range is used only for its count. For 22 values, this sets all 22 columns to @p0
                // to @p21, and the id column is set to its own value.
                Execute(session, "update SL_License set (" + Columns + ") = (" + InList(0, Range(values.Length)) + ") where LicenseId = @p0", values);
            }
            else
            {
                // Drops "LicenseId, " from the column list, leaving 21 columns. Numbering the
                // placeholders from 1 (@p1 to @p21) lines them up with values[1..21], so the
                // database assigns the new id.
                license.Id = Insert(session, "insert into SL_License (" + Columns.Substring("LicenseId, ".Length) + ") values (" +
                    InList(1, Range(values.Length - 1)) + ")", values);
            }
            // Runs after the insert or update so that a new license's assets are written under the
            // id it has just received.
            AssociatedAssetDAO.Instance().Write(session, license.Id, license.AssociatedAssets);
        }

        private static object IdOf(ReferenceData item)
        {
            return item == null ? (object)null : item.Id;
        }

        /// <summary>
        /// Its ids are 0 to count-1. InList reads only how many there are.
        /// </summary>
        private static IdCollection Range(int count)
        {
            IdCollection range = new IdCollection();
            for (int i = 0; i < count; i++)
            {
                range.Add(i);
            }
            return range;
        }

        /// <summary>
        /// Builds a vendor from VENDOR, or returns null when no row has the id.
        /// </summary>
        private static Vendor ReadVendor(DBSession session, int vendorId)
        {
            foreach (object[] row in Query(session, "select VENDOR_ID, NAME from VENDOR where VENDOR_ID = @p0", vendorId))
            {
                return new Vendor { Id = (int)row[0], Name = (string)row[1] };
            }
            return null;
        }

        /// <summary>
        /// The licenses of the rows (LicenseId, TitleId) as members of their titles' aggregates,
        /// each title read once.
        /// </summary>
        private static SoftwareLicenseCollection FindInTitles(DBSession session, System.Collections.IList rows)
        {
            Dictionary<int, SoftwareTitle> titles = new Dictionary<int, SoftwareTitle>();
            SoftwareLicenseCollection licenses = new SoftwareLicenseCollection();
            foreach (object[] row in rows)
            {
                SoftwareTitle title;
                // Titles are cached per call, so rows that share a title, such as three expiring
                // licenses of title 5, retrieve it once. They also get the same title instance.
                if (!titles.TryGetValue((int)row[1], out title))
                {
                    title = SoftwareTitleDAO.Instance().Retrieve(session, row[1]);
                    titles.Add((int)row[1], title);
                }
                // Takes the license instance out of the title's Licenses so that the caller and
                // the title share one object.
                foreach (SoftwareLicense license in title.Licenses)
                {
                    if (license.Id == (int)row[0])
                    {
                        licenses.Add(license);
                    }
                }
            }
            return licenses;
        }
    }
}
