using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Torbero.Configuration.Json
{
    public static class TorberoSettingsExtensions
    {
        /// <summary>
        /// services is optional. With null, only the shared Instance is filled and nothing is
        /// registered.
        /// </summary>
        public static TorberoSendgridSettings LoadTorberoSendgridSettings(this IConfiguration value, IServiceCollection services = null)
        {
            // Keys match regardless of case, so "torbero" finds the same section that other
            // classes reach as "Torbero".
            IConfigurationSection config = value.GetSection("torbero").GetSection("sendgrid");
            if (services != null) services.Configure<TorberoSendgridSettings>(config);
            config.Bind(TorberoSendgridSettings.Instance);
            return TorberoSendgridSettings.Instance;
        }
    }
}
