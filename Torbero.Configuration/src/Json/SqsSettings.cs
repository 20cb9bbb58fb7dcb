/*
 * Holds two queue URLs in one shared instance. LoadSettings binds the top-level SqsSettings
 * section of appsettings.json onto Instance and returns it. A URL the section leaves out keeps the
 * default shown below.
 */
using Microsoft.Extensions.Configuration;

namespace Torbero.Configuration.Json
{
    public class SqsSettings
    {
        private static readonly SqsSettings _instance = new SqsSettings();
        public static SqsSettings Instance
        {
            get { return _instance; }
        }

        public static SqsSettings LoadSettings()
        {
            new ConfigurationBuilder()
                .AddJsonFile("appsettings.json").Build()
                .GetSection("SqsSettings").Bind(Instance);
            return Instance;
        }
        public string SellerReportSendOnceQueueUrl { get; set; } = "https://sqs.us-west-2.amazonaws.com/<aws-account-id>/sellerreport_sendonce";
        public string NewListingNotificationQueueUrl { get; set; } = "https://sqs.us-west-2.amazonaws.com/<aws-account-id>/newlisting_sendnotification";
    }
}
