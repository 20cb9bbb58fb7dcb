/*
 * Binds the torbero:services section onto WcfSettings.Instance and registers options only when
 * services is given. WcfSettings.LoadSettings calls this after binding the file root, so section
 * values override root ones.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Torbero.Configuration.Json
{
    public static class WcfSettingsExtensions
    {
        public static WcfSettings LoadWcfSettings(this IConfiguration value, IServiceCollection services = null)
        {
            // Matching is case-insensitive, so this section is Torbero:Services under any casing.
            IConfigurationSection config = value.GetSection("torbero").GetSection("services");
            if (services != null) services.Configure<WcfSettings>(config);
            config.Bind(WcfSettings.Instance);
            return WcfSettings.Instance;
        }
    }
}
