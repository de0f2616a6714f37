using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Inventory;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Inventory
{
    /// <summary>
    /// Reads the files the inventory audit found on assets (Workstation_software).
    /// </summary>
    public class AuditedFileDAO : DAOBase
    {
        private static readonly AuditedFileDAO _instance = new AuditedFileDAO();

        /// <summary>The DAO.</summary>
        public static AuditedFileDAO Instance()
        {
            return _instance;
        }

        /// <summary>One audited file per asset that holds one of the files, leaving out removed ones (StatusCode 6).</summary>
        public AuditedFileCollection GetActiveByFileIds(DBSession session, IdCollection fileIds)
        {
            AuditedFileCollection files = new AuditedFileCollection();
            foreach (int assetId in QueryIds(session, "select distinct ws_num from Workstation_software where StatusCode != 6 and softwareid in (" + InList(0, fileIds) + ")", Values(fileIds)))
            {
                files.Add(new AuditedFile { Asset = AssetDAO.Instance().Retrieve(session, assetId) });
            }
            return files;
        }
    }
}
