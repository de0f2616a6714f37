namespace BrariVan.Core.Configuration
{
    /// <summary>
    /// An attribute of a settings parameter.
    /// </summary>
    public class ConfigurationAttribute
    {
        internal ConfigurationAttribute(string value)
        {
            Value = value;
        }

        /// <summary>The attribute's value; null when it is missing.</summary>
        public string Value { get; private set; }
    }
}
