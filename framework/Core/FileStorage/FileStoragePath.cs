using System;
using System.Collections.Generic;
using BrariVan.Core.BOM;

namespace BrariVan.Core.FileStorage
{
    /// <summary>Storage paths of objects' attachments.</summary>
    public static class FileStoragePath
    {
        public static ICollection<string> GetFileStoragePaths(IdCollection ids) { throw new NotImplementedException("Open issue 'License attachments: file storage'"); }
    }
}
