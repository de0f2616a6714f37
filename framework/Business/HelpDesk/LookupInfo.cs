namespace BrariVan.Business.HelpDesk
{
    /// <summary>A lookup value chosen in a work-order template.</summary>
    public class LookupInfo
    {
        #region Constructor
        internal LookupInfo(string value)
        {
            Value = value;
        }
        #endregion

        #region Public Properties
        /// <summary>The chosen value; null when none is chosen.</summary>
        public string Value { get; private set; }
        #endregion
    }
}
