namespace BrariVan.Framework.Component
{
    /// <summary>
    /// The ways a component's implementation can be created. Each name, followed by
    /// "InstanceCreationStrategy", names the strategy's entry in the component framework settings.
    /// </summary>
    public enum InstanceCreationStrategyType
    {
        /// <summary>A new implementation for each request.</summary>
        Simple,
        /// <summary>One implementation shared by all callers.</summary>
        Singleton,
        /// <summary>A new implementation for each request, initialised by the wrapper.</summary>
        AlwaysCreate,
        /// <summary>An implementation whose life is managed by the service that holds it.</summary>
        SERVICED_INSTANCE
    }
}
