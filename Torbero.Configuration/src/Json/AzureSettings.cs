using Microsoft.Extensions.Configuration;

namespace Torbero.Configuration.Json
{
    /// <summary>
    /// One shared instance, filled from the Torbero:Azure section. The property defaults apply when
    /// the file has no value for them.
    /// </summary>
    public class AzureSettings
    {
        private static readonly AzureSettings _instance = new AzureSettings();
        public static AzureSettings Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// appsettings.json is required here, so a missing file throws instead of falling back to
        /// the defaults.
        /// </summary>
        public static AzureSettings LoadSettings()
        {
            IConfigurationRoot config = new ConfigurationBuilder()
                .AddJsonFile("appsettings.json").Build();

            // Binding again overwrites the same shared object, so every holder of Instance sees
            // the new values.
            config.GetSection("Torbero").GetSection("Azure").Bind(AzureSettings.Instance);
            return AzureSettings.Instance;
        }

        public string ClientId { get; set; } = "<azure-client-id>";
        public string Authority { get; set; } = "https://login.microsoftonline.com/<azure-tenant-id>";
        public string NeighborhoodCampaignRedirectUri { get; set; } = "https://localhost:42492/";
        public string EmailCampaignRedirectUri { get; set; } = "https://localhost:7083/";
    }
}
