/*
 * Does the same binding as MyDeskSettings.LoadSettings, but from a configuration the caller
 * supplies, and registers the section as options. Unlike the optional parameter of the Lightning
 * loader, services is used here without a null check.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Torbero.Configuration.Json
{
    public static class MyDeskSettingsExtension
    {
        public static MyDeskSettings LoadMyDeskSettings(this IConfiguration value, IServiceCollection services)
        {
            // Uses the same Torbero:MyDesk section as LoadSettings.
            var config = value.GetSection("Torbero").GetSection("MyDesk");
            services.Configure<MyDeskSettings>(config);
            config.Bind(MyDeskSettings.Instance);
            return MyDeskSettings.Instance;
        }
    }
}
