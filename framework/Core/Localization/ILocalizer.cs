namespace BrariVan.Core.Localization
{
    /// <summary>Gives labels and default values by metadata id.</summary>
    public interface ILocalizer
    {
        string GetLabelLocalized(int metadataId, string defaultText);
        bool HasDefaultValue(int metadataId, ref LocalizedMetadata data);
    }
}
