using System;
using System.Collections.Generic;

namespace BrariVan.Core.FileStorage
{
    /// <summary>The product's file storage.</summary>
    public class FileStorage : IDisposable
    {
        public void Delete(string repository, ICollection<string> paths) { throw new NotImplementedException("Open issue 'License attachments: file storage'"); }
        public void Dispose() { throw new NotImplementedException("Open issue 'License attachments: file storage'"); }
    }
}
