namespace BrariVan.Framework.Component
{
    /// <summary>
    /// Marks a class that takes part in the component life cycle (init, register, dispose,
    /// release).
    /// </summary>
    public interface IFrameworkComponent
    {
        /// <summary>Initialises the instance with the caller's data.</summary>
        void OnInit(object initData);

        /// <summary>Called after OnInit to register the instance.</summary>
        void OnRegister();

        /// <summary>Called when the instance is disposed.</summary>
        void OnDispose();

        /// <summary>Called when the process that holds the instance is released.</summary>
        void OnRelease();
    }
}
