/*
 * Binds the nested sendgrid:api section onto SendgridSettings.Instance, so the setting
 * sendgrid:api:key fills the key property. Options are registered only when a service collection
 * is passed.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Torbero.Configuration.Json
{
    public static class SendgridSettingsExtension
    {
        public static SendgridSettings LoadSendgridSettings(
            this IConfiguration value,
            IServiceCollection services = null)
        {
            IConfigurationSection config = value.GetSection("sendgrid").GetSection("api");
            if (services != null) services.Configure<SendgridSettings>(config);
            config.Bind(SendgridSettings.Instance);
            return SendgridSettings.Instance;
        }
    }
}
