namespace BrariVan.Core.Credential
{
    /// <summary>
    /// Who a caller is, as Security.Authenticate established it.
    /// </summary>
    public class SecurityCredentials
    {
        internal SecurityCredentials(string principalName, string fullName)
        {
            PrincipalName = principalName;
            FullName = fullName;
        }

        /// <summary>The login of the technician, or the name of the component.</summary>
        public string PrincipalName { get; private set; }

        /// <summary>The technician's full name.</summary>
        public string FullName { get; private set; }
    }
}
