using System.Collections.Generic;

namespace BrariVan.Framework.Component
{
    /// <summary>
    /// Creates one instance per implementation class and hands the same one to every caller.
    /// </summary>
    public class SingletonInstanceCreationStrategy : SimpleInstanceCreationStrategy
    {
        private static readonly Dictionary<string, object> Instances = new Dictionary<string, object>();

        /// <summary>Returns the shared instance of the class, creating it on the first request.</summary>
        public override object GetInstance(string className)
        {
            lock (Instances)
            {
                object instance;
                if (!Instances.TryGetValue(className, out instance))
                {
                    instance = base.GetInstance(className);
                    Instances[className] = instance;
                }
                return instance;
            }
        }
    }
}
