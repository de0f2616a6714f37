using System;
using BrariVan.Core.Credential;

namespace BrariVan.Business.HelpDesk
{
    /// <summary>Hands out the help desk.</summary>
    public static class HelpDeskFactory
    {
        public static HelpDesk GetInstance(SecurityCredentials credentials) { throw new NotImplementedException("Open issue 'Work orders for license events: help desk, SLaM templates, localization'"); }
    }
}
