/*
 * Binds the whole configuration root, not a section, onto the shared AwsSettings.Instance and
 * returns it. It also registers that root as AwsSettings options.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Torbero.Configuration.Json
{
    public static class AwsSettingsExtensions
    {
        public static AwsSettings LoadAwsSettings(this IConfiguration value, IServiceCollection services)
        {
            IConfiguration config = value;
            services.Configure<AwsSettings>(config);
            config.Bind(AwsSettings.Instance);
            return AwsSettings.Instance;
        }
    }
}
