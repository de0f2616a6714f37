using BrariVan.Framework.ErrorHandling;

namespace BrariVan.Core.Credential
{
    /// <summary>
    /// Thrown when a thread's credentials are asked for and none were set.
    /// </summary>
    public class CredentialsNotInContextException : BaseException
    {
        /// <summary>Creates the exception for the given code.</summary>
        public CredentialsNotInContextException(ErrorCode errorCode)
            : base(errorCode)
        {
        }
    }
}
