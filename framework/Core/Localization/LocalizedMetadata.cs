namespace BrariVan.Core.Localization
{
    /// <summary>Localized metadata of an id.</summary>
    public struct LocalizedMetadata
    {
        /// <summary>The metadata entry; null until a localizer fills it.</summary>
        public MetadataEntry Metadata { get; internal set; }
    }
}
