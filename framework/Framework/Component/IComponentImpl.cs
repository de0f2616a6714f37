namespace BrariVan.Framework.Component
{
    /// <summary>
    /// Marks the implementation class of a component, the class its deployment spec names and
    /// its creation strategy creates.
    /// </summary>
    public interface IComponentImpl
    {
        /// <summary>Describes the running instance.</summary>
        InstanceInformation GetInstanceInformation();
    }
}
