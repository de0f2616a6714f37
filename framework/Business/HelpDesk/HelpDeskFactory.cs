using BrariVan.Core.Credential;
using BrariVan.Utility.Common;

namespace BrariVan.Business.HelpDesk
{
    /// <summary>Hands out the help desk.</summary>
    public static class HelpDeskFactory
    {
        /// <summary>A new help desk for the caller with the given credentials; dispose it after use.</summary>
        public static HelpDesk GetInstance(SecurityCredentials credentials)
        {
            ValueUtility.AssertNotNullObject("credentials", credentials);
            return new HelpDesk();
        }
    }
}
