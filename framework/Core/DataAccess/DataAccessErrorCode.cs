using BrariVan.Framework.ErrorHandling;

namespace BrariVan.Core.DataAccess
{
    /// <summary>
    /// Errors of data access.
    /// </summary>
    public class DataAccessErrorCode : ErrorCode
    {
        /// <summary>An entity could not be locked; {0} entity, {1} id, {2} holder.</summary>
        public static readonly DataAccessErrorCode EntityLockError =
            new DataAccessErrorCode("EntityLockError", "{0} {1} could not be locked: it is locked by {2}.");

        /// <summary>An entity could not be unlocked; {0} entity, {1} id.</summary>
        public static readonly DataAccessErrorCode EntityUnlockError =
            new DataAccessErrorCode("EntityUnlockError", "{0} {1} could not be unlocked: another user holds its lock.");

        private DataAccessErrorCode(string name, string message)
            : base(name, message)
        {
        }
    }
}
