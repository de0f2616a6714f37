using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace BrariVan.Core.Configuration
{
    /// <summary>
    /// The product's settings file: named sections of parameters, each parameter with its
    /// attributes. The file is BrariVan.config beside the program, or the file named by the
    /// BRARIVAN_CONFIG environment variable; <see cref="Load"/> switches to another file.
    /// </summary>
    public static class RampConfiguration
    {
        private static readonly object SyncRoot = new object();
        private static XDocument _document;
        private static string _file;

        /// <summary>The settings file in use.</summary>
        public static string File
        {
            get
            {
                EnsureLoaded();
                return _file;
            }
        }

        /// <summary>Reads the settings from another file from now on.</summary>
        public static void Load(string settingsFile)
        {
            XDocument document = XDocument.Load(settingsFile);
            lock (SyncRoot)
            {
                _file = Path.GetFullPath(settingsFile);
                _document = document;
            }
        }

        /// <summary>The section with the given name; an empty section when the file has none.</summary>
        public static ConfigurationSection GetSection(string name)
        {
            EnsureLoaded();
            XElement element = _document.Root.Elements("section")
                .FirstOrDefault(e => (string)e.Attribute("name") == name);
            return new ConfigurationSection(element ?? new XElement("section"));
        }

        /// <summary>Resolves a path from the settings against the settings file's folder.</summary>
        public static string ResolvePath(string path)
        {
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(File), path));
        }

        private static void EnsureLoaded()
        {
            if (_document == null)
            {
                string file = Environment.GetEnvironmentVariable("BRARIVAN_CONFIG");
                Load(String.IsNullOrEmpty(file) ? Path.Combine(AppContext.BaseDirectory, "BrariVan.config") : file);
            }
        }
    }
}
