/*
 * Holds fallback values for configuration settings. Each constant has the same name as a key
 * constant in AppSettingKey, but several keys, such as the AWS and SendGrid ones, have no fallback
 * here.
 */
namespace Torbero.Configuration
{
    internal static class AppsettingDefault
    {
        internal const double EmailDeliverable = 0.3;

        internal const string DefaultApiDomain = "examplecorp.example";

        internal const string NeighborhoodOwnerEmail = "neighborhoods@examplecorp.example";
        internal const int NeighborhoodMapPolygonLimit = 32;

        /// <summary>
        /// The Android entries name the GCM platform in their SNS application ARNs, and the iOS
        /// entries name APNS_SANDBOX.
        /// </summary>
        internal const string MyDeskMobileAppArnAndroid = "arn:aws:sns:us-west-2:<aws-account-id>:app/GCM/MyDeskMobile";
        internal const string MyDeskMobileAppArnIOS = "arn:aws:sns:us-west-2:<aws-account-id>:app/APNS_SANDBOX/MyDeskMobile_Dev";
        internal const string ConsumerAppArnAndroid = "arn:aws:sns:us-west-2:<aws-account-id>:app/GCM/TORBEROHomeSearch";
        internal const string ConsumerAppArnIOS = "arn:aws:sns:us-west-2:<aws-account-id>:app/APNS_SANDBOX/ConsumerApp_Dev";

        internal const string NeighborhoodSubscriberTable = "Neighborhood_MarketInsightsSubscriber";
        internal const string GeographyCountyTable = "County";
        internal const string GeographyPlaceTable = "Place";
        internal const string GeographyStateTable = "State";
        internal const string GeographyZipCodeTable = "ZipCodeTabulationArea";

        internal const string MyDeskLocalApiKey = "<mydesk-local-api-key>";

        internal const int TorberoServiceDataSource = 0;
    }
}
