/*
 * Holds CRM connection values in one shared instance. LoadSettings builds configuration from
 * appsettings.json and hands the root to LoadSalesforceLightningSettings. That method binds the
 * TorberoSettings:Lightning section onto Instance, and keys the section lacks keep the defaults
 * below.
 */
using Microsoft.Extensions.Configuration;

namespace Torbero.Configuration.Json
{
    /// <summary>
    /// Holds CRM login and endpoint values under TorberoSettings:Lightning. Defaults apply to any
    /// key the file leaves out.
    /// </summary>
    public class LightningSettings
    {
        private static readonly LightningSettings _instance = new LightningSettings();
        public static LightningSettings Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Each call binds again onto the same Instance. A value set by an earlier load stays when
        /// the file no longer has that key.
        /// </summary>
        public static LightningSettings LoadSettings()
        {
            IConfigurationRoot config = new ConfigurationBuilder()
                .AddJsonFile("appsettings.json").Build();

            // No services are passed here, so this path registers no options and only fills
            // Instance.
            return config.LoadSalesforceLightningSettings();
        }

        public string ApiUrl { get; set; } = "https://examplecorp-crm.example/services/";
        public string DataPath { get; set; } = "data/v50.0/";
        public string ApexPath { get; set; } = "apexrest/TORBEROImpersonation/";
        public string ClientId { get; set; } = "<salesforce-client-id>";
        public string LoginUrl { get; set; } = "https://login.salesforce.com/services/oauth2/token";
        public string Password { get; set; } = "<salesforce-password>";
        public string SecretKey { get; set; } = "<salesforce-client-secret>";
        public string Username { get; set; } = "development@examplecorp.example";
        public string DefaultLeadFirstName { get; set; } = "Unnamed";
        public string DefaultLeadLastName { get; set; } = "Lead";
    }
}
