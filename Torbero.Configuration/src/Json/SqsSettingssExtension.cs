/*
 * Binds the top-level SqsSettings section onto SqsSettings.Instance and registers it as options.
 * Services is used directly, so a collection is required.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Torbero.Configuration.Json
{
    public static class SqsSettingssExtension
    {
        public static SqsSettings LoadSqsSettings(this IConfiguration value, IServiceCollection services)
        {
            var config = value.GetSection("SqsSettings");
            services.Configure<SqsSettings>(config);
            config.Bind(SqsSettings.Instance);
            return SqsSettings.Instance;
        }
    }
}
