using BrariVan.Core.BOM;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Security;

namespace BrariVan.Core.DAO.SoftwareLicensing
{
    /// <summary>
    /// Tells what the session's technician may do with licenses.
    /// </summary>
    public class SoftwareLicensePermissionDAO : DAOBase
    {
        private static readonly SoftwareLicensePermissionDAO _instance = new SoftwareLicensePermissionDAO();

        /// <summary>The DAO.</summary>
        public static SoftwareLicensePermissionDAO Instance()
        {
            return _instance;
        }

        /// <summary>
        /// One permission per existing license among the ids: whether the technician may modify it,
        /// which the SoftwareLicensing component's ModifyTitle operation grants.
        /// </summary>
        public SoftwareLicensePermissionCollection GetPermissionsForIds(DBSession session, IdCollection ids)
        {
            bool canModify = UserSecurity.HasSecurableOperation(session.Credentials, ModifyTitleOperation);
            SoftwareLicensePermissionCollection permissions = new SoftwareLicensePermissionCollection();
            foreach (int id in QueryIds(session, "select LicenseId from SL_License where LicenseId in (" + InList(0, ids) + ")", Values(ids)))
            {
                permissions.Add(new SoftwareLicensePermission { Id = id, CanModify = canModify });
            }
            return permissions;
        }

        private const string ModifyTitleOperation = SoftwareTitlePermissionDAO.ModifyTitleOperation;
    }
}
