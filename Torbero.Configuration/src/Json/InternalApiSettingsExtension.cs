/*
 * Binds the TorberoSettings section onto the shared InternalApiSettings.Instance and also
 * registers it as options. Callers can then read InternalApiBase through the static instance or
 * through dependency injection.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Torbero.Configuration.Json
{
    public static class InternalApiSettingsExtension
    {
        public static InternalApiSettings LoadInternalApiSettings(this IConfiguration value, IServiceCollection services)
        {
            // The flat TorberoSettings section, e.g. TorberoSettings:InternalApiBase.
            var config = value.GetSection("TorberoSettings");
            services.Configure<InternalApiSettings>(config);
            config.Bind(InternalApiSettings.Instance);
            return InternalApiSettings.Instance;
        }
    }
}
