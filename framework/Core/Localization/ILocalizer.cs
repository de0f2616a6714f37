namespace BrariVan.Core.Localization
{
    /// <summary>Gives labels and default values by metadata id.</summary>
    public interface ILocalizer
    {
        /// <summary>The label of the metadata id, else the default text.</summary>
        string GetLabelLocalized(int metadataId, string defaultText);

        /// <summary>Fills data.Metadata with the default value of the metadata id; false when it has none.</summary>
        bool HasDefaultValue(int metadataId, ref LocalizedMetadata data);
    }
}
