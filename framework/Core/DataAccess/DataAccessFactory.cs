namespace BrariVan.Core.DataAccess
{
    /// <summary>
    /// Hands out data access.
    /// </summary>
    public static class DataAccessFactory
    {
        /// <summary>A new data access; dispose it after use.</summary>
        public static DataAccess GetInstance()
        {
            return new DataAccess();
        }
    }
}
