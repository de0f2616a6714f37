using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.SoftwareLicensing
{
    /// <summary>
    /// Reads and writes license source types (SL_License_SourceType).
    /// </summary>
    public class SoftwareLicenseSourceTypeDAO : ReferenceDataDAO<SoftwareLicenseSourceType, SoftwareLicenseSourceTypeInfo, SoftwareLicenseSourceTypeCollection, SoftwareLicenseSourceTypeInfoCollection>
    {
        private static readonly SoftwareLicenseSourceTypeDAO _instance = new SoftwareLicenseSourceTypeDAO();

        private SoftwareLicenseSourceTypeDAO()
            : base("SL_License_SourceType", "SourceTypeId")
        {
        }

        /// <summary>The DAO.</summary>
        public static SoftwareLicenseSourceTypeDAO Instance()
        {
            return _instance;
        }

        /// <summary>The infos of all license source types, by name.</summary>
        public SoftwareLicenseSourceTypeInfoCollection GetAllSoftwareLicenseSourceTypeInfos(DBSession session)
        {
            return GetAllInfos(session);
        }

        /// <summary>All license source types, by name.</summary>
        public SoftwareLicenseSourceTypeCollection GetAllSoftwareLicenseSourceTypes(DBSession session)
        {
            return GetAll(session);
        }

        /// <summary>The license source types whose name contains the text, ignoring case.</summary>
        public SoftwareLicenseSourceTypeCollection FindSoftwareLicenseSourceTypesByName(DBSession session, string name)
        {
            return FindByName(session, name);
        }
    }
}
