using System;

namespace BrariVan.Framework.Component
{
    /// <summary>
    /// Creates a new instance of the implementation class for every request.
    /// </summary>
    public class SimpleInstanceCreationStrategy : IInstanceCreationStrategy
    {
        /// <summary>Creates a new instance of the class with the given assembly-qualified name.</summary>
        public virtual object GetInstance(string className)
        {
            Type type = Type.GetType(className, true);
            return Activator.CreateInstance(type);
        }
    }
}
