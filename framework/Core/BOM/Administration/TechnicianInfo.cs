namespace BrariVan.Core.BOM.Administration
{
    /// <summary>Names a technician, as recorded in "last modified by" and work order assignments.</summary>
    public class TechnicianInfo
    {
        #region Constructor
        /// <summary>Creates the info for the technician with the given name.</summary>
        public TechnicianInfo(string name)
        {
            Name = name;
        }
        #endregion

        #region Public Properties
        /// <summary>The technician's name.</summary>
        public string Name { get; }
        #endregion
    }
}
