using System;
using BrariVan.Core.Credential;

namespace BrariVan.Core.FileStorage
{
    /// <summary>Hands out the file storage.</summary>
    public static class FileStorageFactory
    {
        public static FileStorage GetInstance(SecurityCredentials credentials) { throw new NotImplementedException("Open issue 'License attachments: file storage'"); }
    }
}
