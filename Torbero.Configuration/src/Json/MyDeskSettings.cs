/*
 * Keeps the MyDesk web API address in a shared instance. LoadSettings builds configuration from
 * appsettings.json alone, binds its Torbero:MyDesk section onto Instance and returns that same
 * object. Every caller sees the last values bound.
 */
using Microsoft.Extensions.Configuration;

namespace Torbero.Configuration.Json
{
    /// <summary>
    /// Reads WebApi from Torbero:MyDesk. The default applies when the key is absent.
    /// </summary>
    public class MyDeskSettings
    {
        private static readonly MyDeskSettings _instance = new MyDeskSettings();
        public static MyDeskSettings Instance
        {
            get { return _instance; }
        }

        public static MyDeskSettings LoadSettings()
        {
            new ConfigurationBuilder()
                .AddJsonFile("appsettings.json").Build()
                .GetSection("Torbero").GetSection("MyDesk").Bind(Instance);
            return Instance;
        }

        public string WebApi { get; set; } = "https://mydesk.examplecorp.example/api";
    }
}
