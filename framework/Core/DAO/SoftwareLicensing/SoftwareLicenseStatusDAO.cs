using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.SoftwareLicensing
{
    /// <summary>
    /// Reads and writes license statuses (SL_License_Status).
    /// </summary>
    public class SoftwareLicenseStatusDAO : ReferenceDataDAO<SoftwareLicenseStatus, SoftwareLicenseStatusInfo, SoftwareLicenseStatusCollection, SoftwareLicenseStatusInfoCollection>
    {
        private static readonly SoftwareLicenseStatusDAO _instance = new SoftwareLicenseStatusDAO();

        private SoftwareLicenseStatusDAO()
            : base("SL_License_Status", "StatusId")
        {
        }

        /// <summary>The DAO.</summary>
        public static SoftwareLicenseStatusDAO Instance()
        {
            return _instance;
        }

        /// <summary>The infos of all license statuses, by name.</summary>
        public SoftwareLicenseStatusInfoCollection GetAllSoftwareLicenseStatusInfos(DBSession session)
        {
            return GetAllInfos(session);
        }

        /// <summary>All license statuses, by name.</summary>
        public SoftwareLicenseStatusCollection GetAllSoftwareLicenseStatus(DBSession session)
        {
            return GetAll(session);
        }
    }
}
