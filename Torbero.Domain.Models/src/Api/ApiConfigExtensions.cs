/*
 * Rewrites a service URI so its host's last label follows the API base URL's last label, keeping
 * the service host's first two labels, scheme, path and port. Null inputs give null, and a missing
 * base URL leaves the URI unchanged.
 */
using System.Diagnostics.CodeAnalysis;

namespace Torbero.Domain.Models.Api
{
    [ExcludeFromCodeCoverage]
    public static class ApiConfigExtensions
    {
        /// <summary>
        /// determines if internal api requests are hitting the value's domain, and 
        /// if not it adjusts the given URI's domain accordingly
        /// </summary>
        public static Uri? ToInternalUri(this ApiConfiguration value, Uri? defaultUri)
        {
            if (value == null)
            {
                return null;
            }

            if (defaultUri == null)
            {
                return null;
            }

            if (value.BaseUrl == null)
            {
                return defaultUri;
            }

            var internalHosts = defaultUri.DnsSafeHost.Split('.');
            // Only three-label hosts are handled. A service host with any other label count throws
            // here, while an API host with another count just returns the input at the next check.
            if (internalHosts.Length != 3)
            {
                throw new InvalidOperationException($"Invalid {nameof(defaultUri)}: {defaultUri}");
            }

            var apiRoot = value.BaseUrl.DnsSafeHost.Split('.');
            if (apiRoot.Length != 3)
            {
                return defaultUri;
            }

            // Equal suffixes need no rewrite, e.g. svc.example.org with api.example.org.
            if (string.Equals(internalHosts[2], apiRoot[2], StringComparison.CurrentCultureIgnoreCase))
            {
                return defaultUri;
            }


            // Only a "com" suffix is swapped, to "net"; any other suffix is used as it is.
            if (string.Equals(apiRoot[2], "com"))
                apiRoot[2] = "net";

            // Example: internal "svc.torbero.org" with API "api.torbero.com" gives
            // "svc.torbero.net".
            var host = internalHosts[0] + "." + internalHosts[1] + "." + apiRoot[2];

            // Query and fragment are not copied into the builder, so they are dropped.
            return new UriBuilder(defaultUri.Scheme, host)
            {
                Path = defaultUri.AbsolutePath,
                Port = defaultUri.Port
            }.Uri;
        }
    }
}
