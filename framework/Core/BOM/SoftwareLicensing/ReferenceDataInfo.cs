namespace BrariVan.Core.BOM.SoftwareLicensing
{
    /// <summary>The id and name of an entry of a licensing reference list.</summary>
    public abstract class ReferenceDataInfo
    {
        #region Public Properties
        /// <summary>The id.</summary>
        public int Id { get; internal set; }

        /// <summary>The name.</summary>
        public string Name { get; set; }
        #endregion
    }
}
