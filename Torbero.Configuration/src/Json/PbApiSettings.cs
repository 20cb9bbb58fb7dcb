/*
 * Keeps the PbApiBase address in a shared instance. LoadSettings binds the TorberoSettings section
 * of appsettings.json onto Instance. Only PbApiBase is set from it: BaseUrl has no setter, so
 * binding skips it, and other keys in the section match no property.
 */
using Microsoft.Extensions.Configuration;

namespace Torbero.Configuration.Json
{
    /// <summary>
    /// Reads PbApiBase from the shared TorberoSettings section. BaseUrl exposes it read-only.
    /// </summary>
    public class PbApiSettings
    {
        private static readonly PbApiSettings _instance = new PbApiSettings();
        public static PbApiSettings Instance
        {
            get { return _instance; }
        }

        public string BaseUrl
        {
            get { return PbApiBase; }
        }

        public static PbApiSettings LoadSettings()
        {
            new ConfigurationBuilder()
                .AddJsonFile("appsettings.json").Build()
                .GetSection("TorberoSettings").Bind(Instance);
            return Instance;
        }
        public string PbApiBase { get; set; } = "https://pb-web-api.examplecorp.example";
    }
}
