using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Torbero.Configuration.Json
{
    public static class AzureSettingsExtensions
    {
        /// <summary>
        /// Uses the same Torbero:Azure section as LoadSettings, so both load paths give the same
        /// values.
        /// </summary>
        public static AzureSettings LoadAzureSettings(this IConfiguration value, IServiceCollection services)
        {
            var config = value.GetSection("Torbero").GetSection("Azure");
            // IOptions<AzureSettings> gets its own bound copy, separate from the shared Instance.
            services.Configure<AzureSettings>(config);
            config.Bind(AzureSettings.Instance);
            return AzureSettings.Instance;
        }
    }
}
