using System;
using BrariVan.Core.Credential;

namespace BrariVan.Business.HelpDesk
{
    /// <summary>The help desk's settings.</summary>
    public class HelpDeskConfigurationManager
    {
        public SlamWorkOrderTemplateConfiguration GetSLaMConfiguration(SecurityCredentials credentials, string[] keys, bool readOnly) { throw new NotImplementedException("Open issue 'Work orders for license events: help desk, SLaM templates, localization'"); }
    }
}
