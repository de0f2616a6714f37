using System;
using BrariVan.Framework.ErrorHandling;

namespace BrariVan.Business.SoftwareLicensing
{
    /// <summary>
    /// The exception the SoftwareLicensing component throws.
    /// </summary>
    public class SoftwareLicensingException : BaseException
    {
        /// <summary>Wraps an unexpected exception.</summary>
        public SoftwareLicensingException(Exception innerException)
            : base(innerException)
        {
        }

        /// <summary>Creates the exception for a code, its message formatted with the arguments.</summary>
        public SoftwareLicensingException(ErrorCode errorCode, params object[] args)
            : base(errorCode, args)
        {
        }

        /// <summary>Creates the exception for a code, wrapping the exception that caused it.</summary>
        public SoftwareLicensingException(Exception innerException, ErrorCode errorCode, params object[] args)
            : base(innerException, errorCode, args)
        {
        }
    }
}
