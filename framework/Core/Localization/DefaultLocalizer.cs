using System;
using System.Collections;
using System.Globalization;

using BrariVan.Core.Configuration;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.Localization
{
    /// <summary>
    /// Gives the labels of the settings' Localization section (a parameter per metadata id) and
    /// the default values of the METADATA table.
    /// </summary>
    internal class DefaultLocalizer : ILocalizer
    {
        #region ILocalizer
        /// <summary>The label stored for the metadata id, else the default text.</summary>
        public string GetLabelLocalized(int metadataId, string defaultText)
        {
            string label = RampConfiguration.GetSection("Localization").GetValue(metadataId.ToString(CultureInfo.InvariantCulture));
            return String.IsNullOrEmpty(label) ? defaultText : label;
        }

        /// <summary>Fills the data with the default value stored for the metadata id; false when there is none.</summary>
        public bool HasDefaultValue(int metadataId, ref LocalizedMetadata data)
        {
            using (BrariVan.Core.DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
            {
                IList rows = dataAccess.Query(null, "select DEFAULT_VALUE from METADATA where METADATA_ID = @p0", metadataId);
                string defaultValue = rows.Count == 0 ? null : (string)((object[])rows[0])[0];
                if (defaultValue == null)
                {
                    return false;
                }
                data.Metadata = new MetadataEntry(defaultValue);
                return true;
            }
        }
        #endregion
    }
}
