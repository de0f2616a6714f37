using BrariVan.Core.Credential;

namespace BrariVan.Core.FileStorage
{
    /// <summary>Hands out the file storage.</summary>
    public static class FileStorageFactory
    {
        /// <summary>
        /// A new file storage; dispose it after use. The credentials are not checked here (a
        /// component passes null for its own repositories).
        /// </summary>
        public static FileStorage GetInstance(SecurityCredentials credentials)
        {
            return new FileStorage();
        }
    }
}
