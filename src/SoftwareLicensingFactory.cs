using BrariVan.Business.SoftwareLicensing.SoftwareLicensingImpl;
using BrariVan.Core.Credential;

namespace BrariVan.Business.SoftwareLicensing
{
    /// <summary>
    /// Hands callers the SoftwareLicensing component.
    /// </summary>
    public static class SoftwareLicensingFactory
    {
        /// <summary>
        /// A new local wrapper of the component, initialised with the caller's credentials and
        /// registered. Dispose it after use.
        /// </summary>
        public static SoftwareLicensing GetInstance(SecurityCredentials credentials)
        {
            SoftwareLicensingLocal local = new SoftwareLicensingLocal();
            local.OnInit(credentials);
            local.OnRegister();
            return local;
        }
    }
}
