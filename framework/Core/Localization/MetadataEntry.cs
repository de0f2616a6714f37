/*
 * Holds one metadata entry's default value; only code in the same assembly can create entries, and
 * the value cannot change afterwards.
 */
namespace BrariVan.Core.Localization
{
    /// <summary>A metadata entry.</summary>
    public class MetadataEntry
    {
        #region Constructor
        internal MetadataEntry(string defaultValue)
        {
            DefaultValue = defaultValue;
        }
        #endregion

        #region Public Properties
        /// <summary>The default value.</summary>
        public string DefaultValue { get; private set; }
        #endregion
    }
}
