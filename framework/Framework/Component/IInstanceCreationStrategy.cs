namespace BrariVan.Framework.Component
{
    /// <summary>
    /// Creates, or hands out, the implementation of a component.
    /// </summary>
    public interface IInstanceCreationStrategy
    {
        /// <summary>Returns an instance of the class with the given assembly-qualified name.</summary>
        object GetInstance(string className);
    }
}
