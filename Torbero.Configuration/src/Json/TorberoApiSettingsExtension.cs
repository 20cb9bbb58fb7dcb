using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Torbero.Configuration.Json
{
    public static class TorberoApiSettingsExtension
    {
        public static TorberoApiSettings LoadTorberoApiSettings(this IConfiguration value, IServiceCollection services)
        {
            // Same section as InternalApiSettings and PbApiSettings; only the TorberoApiBase key
            // matters here.
            var config = value.GetSection("TorberoSettings");
            // IOptions<TorberoApiSettings> gets its own instance, separate from the shared
            // Instance.
            services.Configure<TorberoApiSettings>(config);
            config.Bind(TorberoApiSettings.Instance);
            return TorberoApiSettings.Instance;
        }
    }
}
