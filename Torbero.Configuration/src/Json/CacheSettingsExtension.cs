using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Configuration;

namespace Torbero.Configuration.Json
{
    public static class CacheSettingsExtension
    {
        /// <summary>
        /// Reads the "Torbero.Caching:Redis" connection string instead of a JSON section, and
        /// registers nothing with services.
        /// </summary>
        public static CacheSettings LoadCacheSettings(this IConfiguration value, IServiceCollection services)
        {
           string connString = ConfigurationUtil.ReadConnectionString("Torbero.Caching:Redis");
            // A null, empty or whitespace value keeps the current Redis value rather than clearing
            // it.
            if (!string.IsNullOrWhiteSpace(connString))
            {
                CacheSettings.Instance.Redis = connString;
            }

            return CacheSettings.Instance;
        }
    }
}
