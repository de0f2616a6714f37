using System.Collections.Generic;
using System.Globalization;
using BrariVan.Core.BOM;

namespace BrariVan.Core.FileStorage
{
    /// <summary>Storage paths of objects' attachments.</summary>
    public static class FileStoragePath
    {
        /// <summary>
        /// The storage path of each object's attachments: one folder per object id, relative to
        /// the repository's folder.
        /// </summary>
        public static ICollection<string> GetFileStoragePaths(IdCollection ids)
        {
            List<string> paths = new List<string>();
            foreach (int id in ids)
            {
                paths.Add(id.ToString(CultureInfo.InvariantCulture));
            }
            return paths;
        }
    }
}
