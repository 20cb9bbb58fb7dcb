/*
 * Binds the TorberoSettings section onto PbApiSettings.Instance and registers the same section as
 * PbApiSettings options. Other keys in that section, such as TorberoApiBase, match no property
 * here and are ignored.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Torbero.Configuration.Json
{
    public static class PbApiSettingsExtension
    {
        public static PbApiSettings LoadPbApiSettings(this IConfiguration value, IServiceCollection services)
        {
            // Uses the same flat section as InternalApiSettings and TorberoApiSettings.
            var config = value.GetSection("TorberoSettings");
            services.Configure<PbApiSettings>(config);
            config.Bind(PbApiSettings.Instance);
            return PbApiSettings.Instance;
        }
    }
}
