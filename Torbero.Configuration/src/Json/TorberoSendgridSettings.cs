using Microsoft.Extensions.Configuration;

namespace Torbero.Configuration.Json
{
    public class TorberoSendgridSettings
    {
        private static readonly TorberoSendgridSettings _instance = new TorberoSendgridSettings();
        public static TorberoSendgridSettings Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Binds the file root first, then the torbero:sendgrid section. Section values win because
        /// that bind runs last.
        /// </summary>
        public static TorberoSendgridSettings LoadSettings()
        {
            IConfigurationRoot config = new ConfigurationBuilder()
                .AddJsonFile("appsettings.json").Build();

            // Only a top-level Enable key would match at this point.
            config.Bind(Instance);
            return config.LoadTorberoSendgridSettings();
        }
        /// <summary>
        /// Defaults to false, so sending stays off unless configuration sets Enable to true.
        /// </summary>
        public bool Enable { get; set; }
    }
}
