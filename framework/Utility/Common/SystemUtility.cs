using System;

namespace BrariVan.Utility.Common
{
    /// <summary>
    /// Facts about the running process.
    /// </summary>
    public static class SystemUtility
    {
        /// <summary>The managed id of the calling thread.</summary>
        public static int CurrentThreadId
        {
            get { return Environment.CurrentManagedThreadId; }
        }

        /// <summary>The version of the assembly that defines the object's class.</summary>
        public static string GetAssemblyVersionAsString(object o)
        {
            return o.GetType().Assembly.GetName().Version.ToString();
        }
    }
}
