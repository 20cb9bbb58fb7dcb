/*
 * Binds TorberoSettings:Lightning onto LightningSettings.Instance and returns it. Options are
 * registered only when a service collection is given, so LightningSettings.LoadSettings can call
 * this without one.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Torbero.Configuration.Json
{
    public static class LightningSettingsExtension
    {
        public static LightningSettings LoadSalesforceLightningSettings(
            this IConfiguration value,
            IServiceCollection services = null)
        {
            // The section is nested at TorberoSettings:Lightning. Key matching is
            // case-insensitive.
            IConfigurationSection config = value.GetSection("TorberoSettings").GetSection("Lightning");
            if (services != null) services.Configure<LightningSettings>(config);
            config.Bind(LightningSettings.Instance);
            return LightningSettings.Instance;
        }
    }
}
