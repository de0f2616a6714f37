namespace BrariVan.Core.Localization
{
    /// <summary>Hands out localizers.</summary>
    public static class Localization
    {
        #region Private Fields
        private static readonly ILocalizer _defaultLocalizer = new DefaultLocalizer();
        #endregion

        #region Public Methods
        /// <summary>The localizer of the settings' Localization section and the METADATA table.</summary>
        public static ILocalizer GetDefaultLocalizer()
        {
            return _defaultLocalizer;
        }
        #endregion
    }
}
