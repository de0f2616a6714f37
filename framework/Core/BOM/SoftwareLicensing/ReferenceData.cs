namespace BrariVan.Core.BOM.SoftwareLicensing
{
    /// <summary>The base of the licensing reference lists (publishers, license statuses, types, source types, origins).</summary>
    public abstract class ReferenceData
    {
        #region Public Properties
        /// <summary>The id.</summary>
        public int Id { get; internal set; }

        /// <summary>The name.</summary>
        public string Name { get; set; }

        /// <summary>False once the entry is deleted (deletion is soft).</summary>
        public bool IsActive { get; set; } = true;
        #endregion
    }
}
