namespace BrariVan.Core.Configuration
{
    /// <summary>
    /// The component framework's settings.
    /// </summary>
    public static class RampComponentConfiguration
    {
        /// <summary>
        /// The section that names, for each instance creation strategy, its class
        /// (parameter "&lt;strategy&gt;InstanceCreationStrategy", attribute "Class").
        /// </summary>
        public static ConfigurationSection GetComponentFrameworkConfigurationSection()
        {
            return RampConfiguration.GetSection("ComponentFramework");
        }
    }
}
