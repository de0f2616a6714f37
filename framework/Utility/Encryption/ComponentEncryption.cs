using System;
using System.Security.Cryptography;
using System.Text;

namespace BrariVan.Utility.Encryption
{
    /// <summary>
    /// Derives the passwords components authenticate with.
    /// </summary>
    public static class ComponentEncryption
    {
        /// <summary>
        /// Derives a component's password from its name, one way: the SHA-256 hash of the name,
        /// in Base64.
        /// </summary>
        public static string CreateComponentPassword(string componentName)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return System.Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes("BrariVan.Component:" + componentName)));
            }
        }
    }
}
