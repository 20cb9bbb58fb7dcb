/*
 * Holds a directory's root and path plus an access key and a private key string, with no checks.
 */
using Newtonsoft.Json;

namespace Torbero.Domain.Models.Files
{
    public class DirectoryMetadata
    {
        public string Root { get; set; }

        public string Path { get; set; }

        public string AccessKey { get; set; }

        public string PrivateKey { get; set; }
    }
}
