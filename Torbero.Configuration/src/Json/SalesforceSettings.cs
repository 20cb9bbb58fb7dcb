/*
 * Holds CRM record settings in one shared instance. LoadSettings reads appsettings.json and passes
 * the root to LoadSalesforceSettings, which binds TorberoSettings:Salesforce onto Instance without
 * registering options.
 */
using Microsoft.Extensions.Configuration;

namespace Torbero.Configuration.Json
{
    /// <summary>
    /// Bound from TorberoSettings:Salesforce, including the nested ListingPublisher object.
    /// </summary>
    public class SalesforceSettings
    {
        private static readonly SalesforceSettings _instance = new SalesforceSettings();
        public static SalesforceSettings Instance
        {
            get { return _instance; }
        }

        public static SalesforceSettings LoadSettings()
        {
            IConfigurationRoot config = new ConfigurationBuilder()
                .AddJsonFile("appsettings.json").Build();

            return config.LoadSalesforceSettings();
        }

        public string TorberoAlias { get; set; } = "TORBERO_Alias__c";
        public string DefaultOwnerId { get; set; } = "0055Y00000H1yNS";

        public ListingPublisherSettings ListingPublisher { get; set; } = new ListingPublisherSettings();
        
        public class ListingPublisherSettings
        {
            /// <summary>
            /// The type is ushort, so a negative value, or one above 65535, makes binding fail. A
            /// value of 0 fits the type.
            /// </summary>
            public ushort RunIntervalInMinutes { get; set; } = 30;
        }
    }
}
