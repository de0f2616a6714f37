using System;
using BrariVan.Core.Configuration;

namespace BrariVan.Framework.Component
{
    /// <summary>
    /// How a component is deployed: its implementation class, how that class is created and the
    /// interceptor class that replaces the default one. Read from the component's section of the
    /// settings file.
    /// </summary>
    public class ComponentDeploymentSpec
    {
        private readonly ConfigurationSection _section;

        /// <summary>Reads the spec of the component with the given name.</summary>
        public ComponentDeploymentSpec(string componentName)
        {
            _section = RampConfiguration.GetSection(componentName);
        }

        /// <summary>The assembly-qualified name of the implementation class.</summary>
        public string ImplementationClass
        {
            get { return _section.GetValue("ImplementationClass"); }
        }

        /// <summary>How the implementation is created.</summary>
        public InstanceCreationStrategyType InstanceCreationStrategy
        {
            get { return (InstanceCreationStrategyType)Enum.Parse(typeof(InstanceCreationStrategyType), _section.GetValue("InstanceCreationStrategy")); }
        }

        /// <summary>The assembly-qualified name of the interceptor class; empty for the default one.</summary>
        public string InterceptorClass
        {
            get { return _section.GetValue("InterceptorClass"); }
        }
    }
}
