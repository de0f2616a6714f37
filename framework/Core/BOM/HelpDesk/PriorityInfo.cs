namespace BrariVan.Core.BOM.HelpDesk
{
    /// <summary>The id and name of a work order priority.</summary>
    public class PriorityInfo
    {
        #region Public Properties
        /// <summary>The id.</summary>
        public int Id { get; internal set; }

        /// <summary>The priority name.</summary>
        public string Name { get; set; }
        #endregion
    }
}
