using System;

namespace BrariVan.Core.Localization
{
    /// <summary>A metadata entry.</summary>
    public class MetadataEntry
    {
        public string DefaultValue { get { throw new NotImplementedException("Open issue 'Work orders for license events: help desk, SLaM templates, localization'"); } }
    }
}
