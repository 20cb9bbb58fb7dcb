/*
 * Holds the email API key in one shared instance. LoadSettings binds the sendgrid:api section of
 * appsettings.json through LoadSendgridSettings. The key property picks up sendgrid:api:key, and
 * ApiKey only reads it back.
 */
using Microsoft.Extensions.Configuration;

namespace Torbero.Configuration.Json
{
    public class SendgridSettings
    {
        private static readonly SendgridSettings _instance = new SendgridSettings();
        public static SendgridSettings Instance
        {
            get { return _instance; }
        }

        public string ApiKey { get { return key; } }

        public static SendgridSettings LoadSettings()
        {
            IConfigurationRoot config = new ConfigurationBuilder()
                .AddJsonFile("appsettings.json").Build();

            return config.LoadSendgridSettings();
        }

        //cannot change property's name, will affect sendgrid's reading appsetting
        public string key { get; set; } = "<sendgrid-api-key>";
    }
}
