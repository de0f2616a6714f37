/*
 * Keeps the license-to-asset links in SL_License_Asset in step with a license's
 * AssociatedAssetCollection. LoadByLicense fills the collection and records which ids are stored.
 * Write compares the collection with that record and deletes dropped rows. It then updates or
 * inserts each remaining entry and records the ids again, so each write relies on the record left
 * by the previous load or write. The two Find methods read only links with IsLicensed set and
 * return distinct ids in ascending order.
 */
using System;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.SoftwareLicensing
{
    /// <summary>
    /// Reads and writes the assets associated with licenses (SL_License_Asset).
    /// </summary>
    public class AssociatedAssetDAO : DAOBase
    {
        private static readonly AssociatedAssetDAO _instance = new AssociatedAssetDAO();

        /// <summary>The DAO.</summary>
        public static AssociatedAssetDAO Instance()
        {
            return _instance;
        }

        /// <summary>The licenses that license any of the assets.</summary>
        public IdCollection FindLicenseIdsAssociatedWithAssets(DBSession session, IdCollection assetIds)
        {
            // The in-list placeholders are numbered from 0 and filled from the ids in order.
            return QueryIds(session, "select distinct LicenseId from SL_License_Asset where IsLicensed = 1 and WS_NUM in (" + InList(0, assetIds) + ") order by LicenseId", Values(assetIds));
        }

        /// <summary>The assets licensed by any of the licenses.</summary>
        public IdCollection FindAssetIdsAssociatedWithLicenseIds(DBSession session, IdCollection licenseIds)
        {
            // The mirror of the query above: license ids in, asset ids out.
            return QueryIds(session, "select distinct WS_NUM from SL_License_Asset where IsLicensed = 1 and LicenseId in (" + InList(0, licenseIds) + ") order by WS_NUM", Values(licenseIds));
        }

        /// <summary>Reads the assets associated with the license into the license's collection.</summary>
        internal void LoadByLicense(DBSession session, int licenseId, AssociatedAssetCollection assets)
        {
            // Rows come in Id order; null dates become DateTime.MinValue, and the modifier is
            // mapped through Technician.
            foreach (object[] row in Query(session, "select Id, WS_NUM, IsLicensed, CreatedDate, LastModifiedDate, LastModifiedBy from SL_License_Asset where LicenseId = @p0 order by Id", licenseId))
            {
                assets.Add(new AssociatedAsset
                {
                    Id = (int)row[0],
                    AssetRelationship = new AssetRelationship { Id = (int)row[1] },
                    IsLicensed = (bool)row[2],
                    CreatedDate = row[3] == null ? DateTime.MinValue : (DateTime)row[3],
                    LastModifiedDate = row[4] == null ? DateTime.MinValue : (DateTime)row[4],
                    LastModifiedBy = Technician(row[5])
                });
            }
            // Records the loaded ids as the stored set that the next Write compares against.
            SetStoredIds(assets, IdsOf(assets));
        }

        /// <summary>
        /// Stores the license's assets: new ones are inserted, the others updated, and the stored
        /// ones the license no longer holds deleted. Entries with no asset are not stored.
        /// </summary>
        internal void Write(DBSession session, int licenseId, AssociatedAssetCollection assets)
        {
            // An entry whose AssetRelationship was set to null drops out of IdsOf, so its row is
            // deleted as well. For example, with stored ids {5, 7} and entry 5's asset cleared,
            // removed is {5}, and entry 5 is then skipped by the loop.
            IdCollection removed = GetRemovedIds(assets, IdsOf(assets));
            if (removed.Count > 0)
            {
                // Placeholders start at 1, leaving @p0 for the license id; the license condition
                // keeps the delete from touching other licenses' rows.
                Execute(session, "delete from SL_License_Asset where LicenseId = @p0 and Id in (" + InList(1, removed) + ")", Values(removed, licenseId));
            }
            foreach (AssociatedAsset asset in assets)
            {
                if (asset.AssetRelationship == null)
                {
                    continue;
                }
                // The values are ordered to match @p0 to @p6; the insert uses only the first six,
                // and the id is needed only in the update's where clause.
                object[] values = { licenseId, asset.AssetRelationship.Id, asset.IsLicensed, asset.CreatedDate, asset.LastModifiedDate, Name(asset.LastModifiedBy), asset.Id };
                // A positive Id means the row exists; zero or below means the entry is new.
                if (asset.Id > 0)
                {
                    Execute(session, "update SL_License_Asset set LicenseId = @p0, WS_NUM = @p1, IsLicensed = @p2, CreatedDate = @p3, LastModifiedDate = @p4, LastModifiedBy = @p5 where Id = @p6", values);
                }
                else
                {
                    // The generated key is written back so that IdsOf counts this entry as stored.
                    asset.Id = Insert(session, "insert into SL_License_Asset (LicenseId, WS_NUM, IsLicensed, CreatedDate, LastModifiedDate, LastModifiedBy) values (@p0, @p1, @p2, @p3, @p4, @p5)", values);
                }
            }
            // Refreshing the record means a second Write with no changes deletes nothing.
            SetStoredIds(assets, IdsOf(assets));
        }

        /// <summary>The ids of the stored associations among them.</summary>
        private static IdCollection IdsOf(AssociatedAssetCollection assets)
        {
            IdCollection ids = new IdCollection();
            foreach (AssociatedAsset asset in assets)
            {
                if (asset.Id > 0 && asset.AssetRelationship != null)
                {
                    ids.Add(asset.Id);
                }
            }
            return ids;
        }
    }
}
