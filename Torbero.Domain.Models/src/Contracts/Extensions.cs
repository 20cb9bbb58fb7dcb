namespace Torbero.Domain.Models.Contracts
{
    using Torbero.Domain.Models.Files;

    public static class Extensions
    {
        /// <summary>
        /// Shared by both override helpers so the directory path and the URI path name the same
        /// folder.
        /// </summary>
        private const string OverrideFolder = "overrides";

        /// <summary>
        /// Any account id below 1, including 0 and negatives, counts as absent.
        /// </summary>
        public static bool HasAccountId(this IAccountAlias value)
        {
            if (value == null)
            {
                return false;
            }

            if (value.AccountId < 1)
            {
                return false;
            }

            return true;
        }

        public static bool IsValid(this IAccountAlias value)
        {
            if (value == null)
            {
                return false;
            }

            if (value.AccountId < 1)
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(value.Alias))
            {
                return false;
            }

            // An alias with an Unknown type fails even when the id and alias are both set.
            if (value.Type == Roster.AccountType.Unknown)
            {
                return false;
            }

            return true;
        }

        public static string ToDomainEmail(this IAccountAlias value)
        {
            if (value == null)
            {
                throw new System.ArgumentException(nameof(value));
            }

            if (string.IsNullOrWhiteSpace(value.Alias))
            {
                throw new System.ArgumentException("empty userName", nameof(value));
            }

            return $"{value.Alias}@brokerage.example";
        }

        public static DirectoryMetadata ToOverrideRootDirectory(this IDomainConfig value)
        {
            if (value == null)
            {
                throw new System.ArgumentNullException(nameof(value));
            }

            // All three settings are checked before building, so a returned DirectoryMetadata
            // always carries a root, a path and both keys.
            if (string.IsNullOrWhiteSpace(value.FileRootPath))
            {
                throw new System.ArgumentException("missing file root path", nameof(value));
            }

            if (string.IsNullOrWhiteSpace(value.FileAccessKey))
            {
                throw new System.ArgumentException("missing file access key", nameof(value));
            }

            if (string.IsNullOrWhiteSpace(value.FilePrivateKey))
            {
                throw new System.ArgumentException("missing file private key", nameof(value));
            }

            return new DirectoryMetadata
            {
                Root = value.FileRootPath,
                Path = OverrideFolder,
                AccessKey = value.FileAccessKey,
                PrivateKey = value.FilePrivateKey,
            };
        }

        public static System.Uri ToOverrideRootUri(this IDomainConfig value)
        {
            if (value == null)
            {
                throw new System.ArgumentNullException(nameof(value));
            }

            if (value.FileRootUri == null)
            {
                throw new System.ArgumentException("missing file root uri", nameof(value));
            }

            var uriBuilder = new System.UriBuilder(value.FileRootUri);
            // Appends the folder name straight onto the existing path with no separator added, so
            // the root path should end in a slash: a root path of /files/ gives /files/overrides.
            uriBuilder.Path += OverrideFolder;
            return uriBuilder.Uri;
        }
    }
}
