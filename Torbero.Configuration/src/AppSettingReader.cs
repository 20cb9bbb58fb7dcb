/*
 * Exposes named application settings as typed static properties, and each one is looked up through
 * ConfigurationUtil on every access. ConfigurationUtil searches the override config file before
 * the main one. Most properties pass a fallback, so a missing or unparsable value yields a
 * default. The SendGrid keys use the require path instead and throw ApplicationException when
 * absent. Several string properties trim the result and substitute their literal default again
 * whenever the trimmed value is empty. The quick links come back null unless the setting is an
 * absolute URI.
 */
using System;
using System.Linq;

namespace Torbero.Configuration;

public static class AppSettingReader
{
    /// <summary>
    /// Members take the implicit values 0, 1 and 2, which are the integers the
    /// Torbero.Service.DataSource setting must hold to select them.
    /// </summary>
    public enum DataSource
    {
        TorberoDB,
        SalesForce,
        All
    }

    /// <summary>
    /// Falls back to TorberoDB when the setting is missing or not an integer; an integer outside
    /// the enum is cast as is and becomes an unnamed DataSource value.
    /// </summary>
    public static DataSource TorberoServiceDataSource                           => (DataSource)ConfigurationUtil.ReadAppSettingInt32("Torbero.Service.DataSource", (int)DataSource.TorberoDB)!.Value;
    
    /// <summary>
    /// Yields an empty string rather than null when no config file has a non-blank value, because
    /// the one-argument read falls back to string.Empty.
    /// </summary>
    public static string AwsAccessKey                                       => ConfigurationUtil.ReadAppSettingString("AWSAccessKey");

    public static string AwsSecretKey                                       => ConfigurationUtil.ReadAppSettingString("AWSSecretKey");

    /// <summary>
    /// The trailing pattern returns the trimmed setting when it has at least one character, and
    /// otherwise the same literal used as the read's fallback.
    /// </summary>
    public static string MyDeskMobileAppArnAndroid                          => ConfigurationUtil.ReadAppSettingString("Torbero.MyDeskMobile.AppArn.Android", "arn:aws:sns:us-west-2:000000000000:app/GCM/MyDeskMobile")!.Trim() is { Length: > 0 } value
                                                                                  ? value
                                                                                  : "arn:aws:sns:us-west-2:000000000000:app/GCM/MyDeskMobile";

    public static string MyDeskMobileAppArnIOS                              => ConfigurationUtil.ReadAppSettingString("Torbero.MyDeskMobile.AppArn.iOS", "arn:aws:sns:us-west-2:000000000000:app/APNS_SANDBOX/MyDeskMobile_Dev")!.Trim() is { Length: > 0 } value
                                                                                  ? value
                                                                                  : "arn:aws:sns:us-west-2:000000000000:app/APNS_SANDBOX/MyDeskMobile_Dev";

    public static string ConsumerAppArnAndroid                              => ConfigurationUtil.ReadAppSettingString("Torbero.Consumer.AppArn.Android", "arn:aws:sns:us-west-2:000000000000:app/GCM/HomeSearch")!.Trim() is { Length: > 0 } value
                                                                                   ? value
                                                                                   : "arn:aws:sns:us-west-2:000000000000:app/GCM/HomeSearch";

    public static string ConsumerAppArnIOS                                  => ConfigurationUtil.ReadAppSettingString("Torbero.Consumer.AppArn.iOS", "arn:aws:sns:us-west-2:000000000000:app/APNS_SANDBOX/ConsumerApp_Dev")!.Trim() is { Length: > 0 } value
                                                                                   ? value
                                                                                   : "arn:aws:sns:us-west-2:000000000000:app/APNS_SANDBOX/ConsumerApp_Dev";

    /// <summary>
    /// The value is lower-cased before trimming, so a stored " Realty.Example " becomes
    /// "realty.example".
    /// </summary>
    public static string DefaultApiDomain                                   => ConfigurationUtil.ReadAppSettingString("Torbero.Default.ApiDomain", "realty.example")!.ToLowerInvariant()
                                                                                                                                             .Trim() is { Length: > 0 } value
                                                                                   ? value
                                                                                   : "realty.example";

    #region Email Validation

    /// <summary>
    /// Falls back to 0.3 when the key is missing or the text doesn't parse as a double under the
    /// current culture; the key is looked up exactly as spelled.
    /// </summary>
    public static double EmailDeliverableScore                              => ConfigurationUtil.ReadAppSettingDouble("Torbero.Email.Delieverable", 0.3) ?? 0.3d;

    /// <summary>
    /// Throws ApplicationException listing every config file path when no file holds a non-blank
    /// value.
    /// </summary>
    public static string EmailSendGridApiKey                                => ConfigurationUtil.RequireAppSettingString("sendgrid:api:key");

    public static string EmailSendGridValidationKey                         => ConfigurationUtil.RequireAppSettingString("sendgrid:validation:key");

    #endregion


    #region neighborhood access

    public static string NeighborhoodOwnerEmail                             => ConfigurationUtil.ReadAppSettingString("Torbero.Neighborhood.OwnerEmail", "neighborhoods@realty.example");

    /// <summary>
    /// Because 32 is passed as the fallback, the nullable result always has a value, so the
    /// dereference cannot fail.
    /// </summary>
    public static int NeighborhoodMapPolygonLimit                           => ConfigurationUtil.ReadAppSettingInt32("Torbero.Neighborhood.MapPolygonLimit", 32)!.Value;

    /// <summary>
    /// Keys in this class mix colon and dot separators; each is looked up as an appSettings key
    /// exactly as written.
    /// </summary>
    public static string NeighborhoodSubscriberTable                        => ConfigurationUtil.ReadAppSettingString("Torbero:Neighborhood:SubscriberTable", "Neighborhood_MarketInsightsSubscriber");

    #endregion

    #region geography

    public static string GeographyCountyTable                               => ConfigurationUtil.ReadAppSettingString("Torbero:Geography:CountyTable", "County");

    public static string GeographyPlaceTable                                => ConfigurationUtil.ReadAppSettingString("Torbero:Geography:PlaceTable", "Place");

    public static string GeographyStateTable                                => ConfigurationUtil.ReadAppSettingString("Torbero:Geography:StateTable", "State");

    public static string GeographyZipCodeTable                              => ConfigurationUtil.ReadAppSettingString("Torbero:Geography:ZipCodeTable", "ZipCodeTabulationArea");

    #endregion

    public static Guid MyDeskLocalApiKey
    {
        get
        {
            string? value = ConfigurationUtil.ReadAppSettingString("Torbero:MyDesk.LocalApiKey", "00000000-0000-0000-0000-000000000000");
            // Parsed on every access; a value that isn't a GUID raises InvalidOperationException
            // carrying the raw text instead of returning a default.
            if (!Guid.TryParse(value, out Guid key))
            {
                throw new InvalidOperationException("Unable to retreived guid from: Torbero:MyDesk.LocalApiKey: " + value);
            }

            return key;
        }
    }

    #region Quick Links

    /// <summary>
    /// Null when the setting is missing or not absolute, so a relative value such as "/workman"
    /// yields null.
    /// </summary>
    public static Uri? WorkmanQuickLink => ConfigurationUtil.ReadAppSettingUri("Torbero.QuickLink.Workman");
    public static Uri? AccessHomeClosingQuickLink => ConfigurationUtil.ReadAppSettingUri("Torbero.QuickLink.AccessHomeClosing");

    #endregion
}
