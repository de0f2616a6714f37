namespace BrariVan.Framework.Component
{
    /// <summary>
    /// Creates a new instance for every request; the component's wrapper initialises each one.
    /// </summary>
    public class AlwaysCreateInstanceCreationStrategy : SimpleInstanceCreationStrategy
    {
    }
}
