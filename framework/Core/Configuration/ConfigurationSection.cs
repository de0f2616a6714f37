using System.Linq;
using System.Xml.Linq;

namespace BrariVan.Core.Configuration
{
    /// <summary>
    /// A named section of the settings file.
    /// </summary>
    public class ConfigurationSection
    {
        private readonly XElement _element;

        internal ConfigurationSection(XElement element)
        {
            _element = element;
        }

        /// <summary>The parameter with the given name, or null.</summary>
        public ConfigurationParameter GetParameter(string name)
        {
            XElement parameter = _element.Elements("parameter").FirstOrDefault(e => (string)e.Attribute("name") == name);
            return parameter == null ? null : new ConfigurationParameter(parameter);
        }

        /// <summary>The Value attribute of the parameter with the given name, or null.</summary>
        public string GetValue(string name)
        {
            ConfigurationParameter parameter = GetParameter(name);
            return parameter == null ? null : parameter.GetAttribute("Value").Value;
        }
    }
}
