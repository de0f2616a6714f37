using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.SoftwareLicensing
{
    /// <summary>
    /// Reads and writes license origins (SL_License_Origin).
    /// </summary>
    public class SoftwareLicenseOriginDAO : ReferenceDataDAO<SoftwareLicenseOrigin, SoftwareLicenseOriginInfo, SoftwareLicenseOriginCollection, SoftwareLicenseOriginInfoCollection>
    {
        private static readonly SoftwareLicenseOriginDAO _instance = new SoftwareLicenseOriginDAO();

        private SoftwareLicenseOriginDAO()
            : base("SL_License_Origin", "OriginId")
        {
        }

        /// <summary>The DAO.</summary>
        public static SoftwareLicenseOriginDAO Instance()
        {
            return _instance;
        }

        /// <summary>The infos of all license origins, by name.</summary>
        public SoftwareLicenseOriginInfoCollection GetAllSoftwareLicenseOriginInfos(DBSession session)
        {
            return GetAllInfos(session);
        }

        /// <summary>All license origins, by name.</summary>
        public SoftwareLicenseOriginCollection GetAllSoftwareLicenseOrigins(DBSession session)
        {
            return GetAll(session);
        }
    }
}
