namespace BrariVan.Core.Security
{
    /// <summary>
    /// Hands out the security service.
    /// </summary>
    public static class SecurityFactory
    {
        /// <summary>A new security service; dispose it after use.</summary>
        public static Security GetInstance()
        {
            return new Security();
        }
    }
}
