namespace BrariVan.Framework.Component
{
    /// <summary>
    /// How a component instance is reached.
    /// </summary>
    public enum ComponentInstanceType
    {
        /// <summary>In the caller's process.</summary>
        LOCAL
    }
}
