namespace BrariVan.Framework.Component
{
    /// <summary>
    /// Gives a component its settings.
    /// </summary>
    public class ComponentConfigurationManager
    {
        private readonly string _componentName;

        /// <summary>Creates the manager for the component with the given name.</summary>
        public ComponentConfigurationManager(string componentName)
        {
            _componentName = componentName;
        }

        /// <summary>The component's deployment spec, read from the settings file.</summary>
        public ComponentDeploymentSpec DeploymentSpec
        {
            get { return new ComponentDeploymentSpec(_componentName); }
        }
    }
}
