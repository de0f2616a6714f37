using BrariVan.Framework.ErrorHandling;

namespace BrariVan.Core.Credential
{
    /// <summary>
    /// Errors of credentials and their checks.
    /// </summary>
    public class CredentialsErrorCode : ErrorCode
    {
        /// <summary>The calling thread has no credentials in the component's context.</summary>
        public static readonly CredentialsErrorCode NoCredentialsInContext =
            new CredentialsErrorCode("NoCredentialsInContext", "No credentials are set in the context of this thread.");

        /// <summary>A login or component name was refused.</summary>
        public static readonly CredentialsErrorCode InvalidCredentials =
            new CredentialsErrorCode("InvalidCredentials", "The login or password of '{0}' is not valid.");

        /// <summary>The technician does not hold a securable operation.</summary>
        public static readonly CredentialsErrorCode SecurableOperationDenied =
            new CredentialsErrorCode("SecurableOperationDenied", "'{0}' is not allowed to perform '{1}'.");

        private CredentialsErrorCode(string name, string message)
            : base(name, message)
        {
        }
    }
}
