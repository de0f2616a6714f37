using System;

namespace BrariVan.Framework.ErrorHandling
{
    /// <summary>
    /// The base of the product's exceptions. It carries the error code and the arguments its
    /// message was formatted with.
    /// </summary>
    public class BaseException : Exception
    {
        /// <summary>
        /// Wraps an unexpected exception; the message is the inner exception's.
        /// </summary>
        public BaseException(Exception innerException)
            : base(innerException == null ? "Unexpected error" : innerException.Message, innerException)
        {
        }

        /// <summary>
        /// Creates an exception for a code, its message formatted with the arguments.
        /// </summary>
        public BaseException(ErrorCode errorCode, params object[] args)
            : this(null, errorCode, args)
        {
        }

        /// <summary>
        /// Creates an exception for a code, its message formatted with the arguments, wrapping the
        /// exception that caused it.
        /// </summary>
        public BaseException(Exception innerException, ErrorCode errorCode, params object[] args)
            : base(errorCode.Format(args), innerException)
        {
            ErrorCode = errorCode;
            Arguments = args ?? new object[0];
        }

        /// <summary>The error code; null when an unexpected exception was wrapped.</summary>
        public ErrorCode ErrorCode { get; private set; }

        /// <summary>The arguments the message was formatted with.</summary>
        public object[] Arguments { get; private set; }
    }
}
