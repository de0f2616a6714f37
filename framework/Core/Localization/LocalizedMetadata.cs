using System;

namespace BrariVan.Core.Localization
{
    /// <summary>Localized metadata of an id.</summary>
    public struct LocalizedMetadata
    {
        public MetadataEntry Metadata { get { throw new NotImplementedException("Open issue 'Work orders for license events: help desk, SLaM templates, localization'"); } }
    }
}
