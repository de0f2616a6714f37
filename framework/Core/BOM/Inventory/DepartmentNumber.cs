namespace BrariVan.Core.BOM.Inventory
{
    /// <summary>A department number.</summary>
    public class DepartmentNumber
    {
        #region Public Properties
        /// <summary>The number.</summary>
        public string Number { get; set; }
        #endregion
    }
}
