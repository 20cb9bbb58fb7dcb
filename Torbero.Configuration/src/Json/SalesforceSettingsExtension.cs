using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Torbero.Configuration.Json
{
    public static class SalesforceSettingsExtension
    {
        /// <summary>
        /// services is optional. With null, only the shared Instance is bound.
        /// </summary>
        public static SalesforceSettings LoadSalesforceSettings(
            this IConfiguration value,
            IServiceCollection services = null)
        {
            // A nested key such as
            // TorberoSettings:Salesforce:ListingPublisher:RunIntervalInMinutes reaches the inner
            // object.
            IConfigurationSection config = value.GetSection("TorberoSettings").GetSection("Salesforce");
            if (services != null) services.Configure<SalesforceSettings>(config);
            // Keys that are absent keep their defaults, including DefaultOwnerId and TorberoAlias.
            config.Bind(SalesforceSettings.Instance);
            return SalesforceSettings.Instance;
        }
    }
}
