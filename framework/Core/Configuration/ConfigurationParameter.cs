using System.Xml.Linq;

namespace BrariVan.Core.Configuration
{
    /// <summary>
    /// A parameter of a settings section, with its attributes.
    /// </summary>
    public class ConfigurationParameter
    {
        private readonly XElement _element;

        internal ConfigurationParameter(XElement element)
        {
            _element = element;
        }

        /// <summary>The attribute with the given name; its value is null when it is missing.</summary>
        public ConfigurationAttribute GetAttribute(string name)
        {
            return new ConfigurationAttribute((string)_element.Attribute(name));
        }
    }
}
