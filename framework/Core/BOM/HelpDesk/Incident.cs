namespace BrariVan.Core.BOM.HelpDesk
{
    /// <summary>An incident work order.</summary>
    public class Incident : WorkOrder
    {
        #region Constructor
        /// <summary>Creates an empty incident.</summary>
        public Incident()
        {
        }
        #endregion
    }
}
