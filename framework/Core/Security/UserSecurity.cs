using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;
using BrariVan.Framework.ErrorHandling;

namespace BrariVan.Core.Security
{
    /// <summary>
    /// Checks the securable operations granted to technicians and components.
    /// </summary>
    public static class UserSecurity
    {
        /// <summary>True when the principal holds the securable operation.</summary>
        public static bool HasSecurableOperation(SecurityCredentials credentials, string operation)
        {
            using (BrariVan.Core.DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
            {
                return credentials != null && dataAccess.Query(null,
                    "select 1 from TECHNICIAN_OPERATION where LOGIN = @p0 and OPERATION = @p1",
                    credentials.PrincipalName, operation).Count > 0;
            }
        }

        /// <summary>
        /// Throws when the principal does not hold the securable operation.
        /// </summary>
        /// <exception cref="BaseException">The operation is not granted.</exception>
        public static void AssertSecurableOperation(SecurityCredentials credentials, string operation)
        {
            if (!HasSecurableOperation(credentials, operation))
            {
                throw new BaseException(CredentialsErrorCode.SecurableOperationDenied,
                    credentials == null ? null : credentials.PrincipalName, operation);
            }
        }
    }
}
