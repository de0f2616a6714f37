using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Inventory;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Inventory
{
    /// <summary>
    /// Reads the programs the inventory audit found installed on assets (in_workstationinstalledprogram).
    /// </summary>
    public class AuditedSoftwareDAO : DAOBase
    {
        private static readonly AuditedSoftwareDAO _instance = new AuditedSoftwareDAO();

        /// <summary>The DAO.</summary>
        public static AuditedSoftwareDAO Instance()
        {
            return _instance;
        }

        /// <summary>One audited program per asset that has one of the programs, leaving out removed ones (StatusCode 6).</summary>
        public AuditedSoftwareCollection GetActiveByProgramIds(DBSession session, IdCollection programIds)
        {
            AuditedSoftwareCollection programs = new AuditedSoftwareCollection();
            foreach (int assetId in QueryIds(session, "select distinct WorkstationId from in_workstationinstalledprogram where StatusCode != 6 and installedprogramid in (" + InList(0, programIds) + ")", Values(programIds)))
            {
                programs.Add(new AuditedSoftware { Asset = AssetDAO.Instance().Retrieve(session, assetId) });
            }
            return programs;
        }
    }
}
