using BrariVan.Core.BOM;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Security;

namespace BrariVan.Core.DAO.SoftwareLicensing
{
    /// <summary>
    /// Tells what the session's technician may do with software titles.
    /// </summary>
    public class SoftwareTitlePermissionDAO : DAOBase
    {
        private static readonly SoftwareTitlePermissionDAO _instance = new SoftwareTitlePermissionDAO();

        /// <summary>The DAO.</summary>
        public static SoftwareTitlePermissionDAO Instance()
        {
            return _instance;
        }

        /// <summary>
        /// One permission per existing title among the ids: whether the technician may modify it,
        /// which the SoftwareLicensing component's ModifyTitle operation grants.
        /// </summary>
        public SoftwareTitlePermissionCollection GetPermissionsForIds(DBSession session, IdCollection ids)
        {
            bool canModify = UserSecurity.HasSecurableOperation(session.Credentials, ModifyTitleOperation);
            SoftwareTitlePermissionCollection permissions = new SoftwareTitlePermissionCollection();
            foreach (int id in QueryIds(session, "select TitleId from SL_SoftwareTitle where TitleId in (" + InList(0, ids) + ")", Values(ids)))
            {
                permissions.Add(new SoftwareTitlePermission { Id = id, CanModify = canModify });
            }
            return permissions;
        }

        /// <summary>The SoftwareLicensing component's securable operation ModifyTitle.</summary>
        internal const string ModifyTitleOperation = "SoftwareLicensing.ModifyTitle";
    }
}
