using System;

namespace BrariVan.Business.HelpDesk
{
    /// <summary>A lookup value chosen in a work-order template.</summary>
    public class LookupInfo
    {
        public string Value { get { throw new NotImplementedException("Open issue 'Work orders for license events: help desk, SLaM templates, localization'"); } }
    }
}
