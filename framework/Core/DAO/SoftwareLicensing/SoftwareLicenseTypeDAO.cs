using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.SoftwareLicensing
{
    /// <summary>
    /// Reads and writes license types (SL_License_Type).
    /// </summary>
    public class SoftwareLicenseTypeDAO : ReferenceDataDAO<SoftwareLicenseType, SoftwareLicenseTypeInfo, SoftwareLicenseTypeCollection, SoftwareLicenseTypeInfoCollection>
    {
        private static readonly SoftwareLicenseTypeDAO _instance = new SoftwareLicenseTypeDAO();

        private SoftwareLicenseTypeDAO()
            : base("SL_License_Type", "TypeId")
        {
        }

        /// <summary>The DAO.</summary>
        public static SoftwareLicenseTypeDAO Instance()
        {
            return _instance;
        }

        /// <summary>The infos of all license types, by name.</summary>
        public SoftwareLicenseTypeInfoCollection GetAllSoftwareLicenseTypeInfos(DBSession session)
        {
            return GetAllInfos(session);
        }

        /// <summary>All license types, by name.</summary>
        public SoftwareLicenseTypeCollection GetAllSoftwareLicenseTypes(DBSession session)
        {
            return GetAll(session);
        }

        /// <summary>The license types whose name contains the text, ignoring case.</summary>
        public SoftwareLicenseTypeCollection FindSoftwareLicenseTypesByName(DBSession session, string name)
        {
            return FindByName(session, name);
        }
    }
}
