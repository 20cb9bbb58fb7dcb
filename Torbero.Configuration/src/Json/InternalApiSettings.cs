using Microsoft.Extensions.Configuration;

namespace Torbero.Configuration.Json
{
    /// <summary>
    /// Shares the TorberoSettings section with TorberoApiSettings and PbApiSettings. Each class
    /// picks out only its own property name.
    /// </summary>
    public class InternalApiSettings
    {

        private static readonly InternalApiSettings _instance = new InternalApiSettings();
        public static InternalApiSettings Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// This is a read-only alias. Configuration must set InternalApiBase, since BaseUrl has no
        /// setter and binding skips it.
        /// </summary>
        public string BaseUrl
        {
            get { return InternalApiBase; }
        }

        public static InternalApiSettings LoadSettings()
        {
            // A new configuration is built and read on every call. The file is required, so a
            // missing file throws.
            new ConfigurationBuilder()
                .AddJsonFile("appsettings.json").Build()
                .GetSection("TorberoSettings").Bind(Instance);
            return Instance;
        }
        /// <summary>
        /// The default ends in a slash, so relative paths appended to it join without one.
        /// </summary>
        public string InternalApiBase { get; set; } = "http://internal-api.examplecorp.example/";
    }
}
