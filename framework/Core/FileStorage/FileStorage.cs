using System;
using System.Collections.Generic;
using System.IO;
using BrariVan.Core.Configuration;
using BrariVan.Utility.Common;

namespace BrariVan.Core.FileStorage
{
    /// <summary>
    /// The product's file storage: a folder per repository under the storage root named in the
    /// settings (FileStorage section, Root). An instance is used for one piece of work and then
    /// disposed; a disposed storage refuses further calls.
    /// </summary>
    public class FileStorage : IDisposable
    {
        private bool _disposed;

        internal FileStorage()
        {
        }

        /// <summary>
        /// Deletes the given paths, with everything they hold, from the repository's folder. A path
        /// that is not there is skipped.
        /// </summary>
        /// <param name="repository">The repository's name, its folder under the storage root.</param>
        /// <param name="paths">Paths relative to the repository's folder.</param>
        public void Delete(string repository, ICollection<string> paths)
        {
            ObjectDisposedException.ThrowIf(_disposed, this);
            ValueUtility.AssertNotEmptyOrNullString("repository", repository);
            ValueUtility.AssertNotNullObject("paths", paths);

            string repositoryFolder = Path.Combine(RampConfiguration.ResolvePath(RampConfiguration.GetSection("FileStorage").GetValue("Root")), repository);
            foreach (string path in paths)
            {
                string fullPath = Path.Combine(repositoryFolder, path);
                if (Directory.Exists(fullPath))
                {
                    Directory.Delete(fullPath, true);
                }
                else if (File.Exists(fullPath))
                {
                    File.Delete(fullPath);
                }
            }
        }

        /// <summary>Ends the use of this storage; later calls throw ObjectDisposedException.</summary>
        public void Dispose()
        {
            _disposed = true;
        }
    }
}
