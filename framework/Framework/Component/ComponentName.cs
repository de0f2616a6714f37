namespace BrariVan.Framework.Component
{
    /// <summary>
    /// The name and password a component authenticates with.
    /// </summary>
    public class ComponentName
    {
        /// <summary>Creates the name.</summary>
        public ComponentName(string name, string password)
        {
            Name = name;
            Password = password;
        }

        /// <summary>The component's name.</summary>
        public string Name { get; private set; }

        /// <summary>The password derived from the name.</summary>
        public string Password { get; private set; }
    }
}
