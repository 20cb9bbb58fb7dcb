namespace Torbero.Configuration
{
    /// <summary>
    /// Configuration key names. A colon separates sections in Microsoft.Extensions.Configuration,
    /// while a dot is part of a single key name. So "Torbero.Email.Delieverable" is one flat key,
    /// and "Torbero:Geography:CountyTable" is nested.
    /// </summary>
    internal static class AppSettingKey
    {
        internal const string AwsAccess = "AWSAccessKey";
        internal const string AwsSecret = "AWSSecretKey";

        internal const string DefaultApiDomain = "Torbero.Default.ApiDomain";

        /// <summary>
        /// The key string must match configuration exactly as written, so renaming the constant's
        /// value changes which setting is read.
        /// </summary>
        internal const string EmailDeliverable = "Torbero.Email.Delieverable";
        /// <summary>
        /// This key points at the same value that SendgridSettingsExtension binds through
        /// sendgrid:api.
        /// </summary>
        internal const string EmailSendGridApi = "sendgrid:api:key";
        internal const string EmailSendGridValidation = "sendgrid:validation:key";

        internal const string NeighborhoodOwnerEmail = "Torbero.Neighborhood.OwnerEmail";
        internal const string NeighborhoodMapPolygonLimit = "Torbero.Neighborhood.MapPolygonLimit";

        internal const string WorkmanQuickLink = "Torbero.QuickLink.Workman";
        internal const string AccessHomeClosing = "Torbero.QuickLink.AccessHomeClosing";

        internal const string MyDeskMobileAppArnAndroid = "Torbero.MyDeskMobile.AppArn.Android";
        internal const string MyDeskMobileAppArnIOS = "Torbero.MyDeskMobile.AppArn.iOS";
        internal const string ConsumerAppArnAndroid = "Torbero.Consumer.AppArn.Android";
        internal const string ConsumerAppArnIOS = "Torbero.Consumer.AppArn.iOS";

        internal const string NeighborhoodSubscriberTable = "Torbero:Neighborhood:SubscriberTable";
        internal const string GeographyCountyTable = "Torbero:Geography:CountyTable";
        internal const string GeographyPlaceTable = "Torbero:Geography:PlaceTable";
        internal const string GeographyStateTable = "Torbero:Geography:StateTable";
        internal const string GeographyZipCodeTable = "Torbero:Geography:ZipCodeTable";

        internal const string TorberoServiceDataSource = "Torbero.Service.DataSource";
        /// <summary>
        /// This key mixes both separators: it means the key "MyDesk.LocalApiKey" inside the Torbero
        /// section.
        /// </summary>
        internal const string MyDeskLocalApiKey = "Torbero:MyDesk.LocalApiKey";
    }
}
