using System;
using System.Collections;
using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;
using BrariVan.Framework.Component;
using BrariVan.Framework.ErrorHandling;
using BrariVan.Utility.Encryption;

namespace BrariVan.Core.Security
{
    /// <summary>
    /// Authenticates technicians against the technicians table, and components by the password
    /// derived from their name.
    /// </summary>
    public class Security : IDisposable
    {
        private readonly BrariVan.Core.DataAccess.DataAccess _dataAccess = DataAccessFactory.GetInstance();

        internal Security()
        {
        }

        /// <summary>
        /// Authenticates a technician by login and password.
        /// </summary>
        /// <exception cref="BaseException">The login is unknown or the password is wrong.</exception>
        public SecurityCredentials Authenticate(string login, string password)
        {
            IList rows = _dataAccess.Query(null, "select FULL_NAME, PASSWORD from TECHNICIAN where LOGIN = @p0", login);
            if (rows.Count == 0 || !String.Equals((string)((object[])rows[0])[1], password, StringComparison.Ordinal))
            {
                throw new BaseException(CredentialsErrorCode.InvalidCredentials, login);
            }
            return new SecurityCredentials(login, (string)((object[])rows[0])[0]);
        }

        /// <summary>
        /// Authenticates a component whose password is the one derived from its name.
        /// </summary>
        /// <exception cref="BaseException">The password is not the component's.</exception>
        public SecurityCredentials Authenticate(ComponentName componentName)
        {
            if (componentName == null || !String.Equals(componentName.Password, ComponentEncryption.CreateComponentPassword(componentName.Name), StringComparison.Ordinal))
            {
                throw new BaseException(CredentialsErrorCode.InvalidCredentials, componentName == null ? null : componentName.Name);
            }
            return new SecurityCredentials(componentName.Name, componentName.Name);
        }

        /// <summary>Closes the connection used for technician logins.</summary>
        public void Dispose()
        {
            _dataAccess.Dispose();
        }
    }
}
