/*
 * Builds one Asset from the vWORKSTATWITHUSER$All view, keyed by WS_NUM, through a shared instance
 * reached by Instance(). Nullable columns become null child objects, and a non-null audit date
 * becomes a single audit entry. The asset type object is always created, even when its name is
 * null.
 */
using BrariVan.Core.BOM.Inventory;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Inventory
{
    /// <summary>
    /// Reads assets (workstations) with their department, location, type, last audit and user.
    /// </summary>
    public class AssetDAO : DAOBase
    {
        /// <summary>
        /// Created once when the type initializes; the class keeps no per-call state, so all
        /// callers share it.
        /// </summary>
        private static readonly AssetDAO _instance = new AssetDAO();

        /// <summary>The DAO.</summary>
        public static AssetDAO Instance()
        {
            return _instance;
        }

        /// <summary>The asset with the id, or null.</summary>
        public Asset Retrieve(DBSession session, object id)
        {
            // The loop returns on the first row, so at most one asset is built even if the view
            // yields several.
            foreach (object[] row in Query(session,
                "select WS_NUM, AWS_NUM, COMPNAME, WorkStationStateId, WORKSTAT_DEPT, WORKSTAT_DEPT_NUM, WORKSTAT_LOCATION, " +
                "ASSETTYPE, AUDIT_DATE, USERID, NAME, DEPT, LOCATION from vWORKSTATWITHUSER$All where WS_NUM = @p0", id))
            {
                Asset asset = new Asset
                {
                    Id = (int)row[0],
                    Identifier = (string)row[1],
                    Name = (string)row[2],
                    IsRetired = (int)row[3] != 0,
                    Department = row[4] == null ? null : new Department { Name = (string)row[4] },
                    DepartmentNumber = row[5] == null ? null : new DepartmentNumber { Number = (string)row[5] },
                    Location = row[6] == null ? null : new Location { Name = (string)row[6] },
                    Type = new AssetType { LocalizedName = (string)row[7] },
                    User = row[9] == null ? null : new AssetUser
                    {
                        FullName = (string)row[10],
                        Department = row[11] == null ? null : new Department { Name = (string)row[11] },
                        Location = row[12] == null ? null : new Location { Name = (string)row[12] }
                    }
                };
                if (row[8] != null)
                {
                    asset.Audits.Add(new AssetAudit { AuditDate = (System.DateTime)row[8] });
                }
                return asset;
            }
            // Reached only when the view has no row for the id.
            return null;
        }
    }
}
