using Microsoft.Extensions.Configuration;

namespace Torbero.Configuration.Json
{
    /// <summary>
    /// Reads TorberoApiBase from the shared TorberoSettings section, next to the other API base
    /// URLs.
    /// </summary>
    public class TorberoApiSettings
    {
        private static readonly TorberoApiSettings _instance = new TorberoApiSettings();
        public static TorberoApiSettings Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// This is a read-only alias of TorberoApiBase. Binding cannot set it, so set
        /// TorberoApiBase in configuration.
        /// </summary>
        public string BaseUrl
        {
            get { return TorberoApiBase; }
        }

        public static TorberoApiSettings LoadSettings()
        {
            // This call rebuilds the configuration from the required appsettings.json each time it
            // runs.
            new ConfigurationBuilder()
                .AddJsonFile("appsettings.json").Build()
                .GetSection("TorberoSettings").Bind(Instance);
            return Instance;
        }
        /// <summary>
        /// The trailing slash is kept so that relative paths can be appended directly.
        /// </summary>
        public string TorberoApiBase { get; set; } = "http://core-api.examplecorp.example/";
    }
}
