/*
 * Checks how settings are read from web.config, its override file and appsettings.json: typed
 * values, lists, connection strings, defaults for blank or bad values, and exceptions for required
 * keys. It also checks that the Settings classes bind from JSON and that the extension methods
 * register options in a service collection. Every expected value depends on the data files placed
 * next to the test binaries.
 */
using System.IO;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Torbero.Configuration;
using Torbero.Configuration.Json;
using Xunit;

namespace Torbero.Tests.Libs
{
    // Reads Libs/Data/web.config (+ web.config.override) and appsettings.json, copied to the output folder.
    public class ConfigurationTests
    {
        [Fact]
        public void AppSettingReader_reads_typed_values_and_lists_from_the_config_files()
        {
            // The string value is parsed into the DataSource enum.
            Assert.Equal(AppSettingReader.DataSource.SalesForce, AppSettingReader.TorberoServiceDataSource);
            Assert.Equal(32, AppSettingReader.NeighborhoodMapPolygonLimit);
            Assert.Equal("County2020", AppSettingReader.GeographyCountyTable);
            // A setting holding a list is split and parsed into ints.
            Assert.Equal(new[] { 1, 3 }, ConfigurationUtil.ReadAppSettingInt32List("Ints"));
            // The connection-string key includes a section prefix separated by a colon.
            Assert.Equal("redis://cache.local:6379", ConfigurationUtil.ReadConnectionString("Torbero.Caching:Redis"));
        }

        [Fact]
        public void Override_file_comes_first_and_wins_over_the_main_file_except_empty_lists()
        {
            // The file name of each loaded configuration is taken, and duplicates are removed,
            // before the order is checked.
            Assert.Equal(new[] { "web.config.override", "web.config" },
                         ConfigurationUtil.Configurations().Select(c => Path.GetFileName(c.FilePath)).Distinct());
            // trimmed and lowercased; the main file says realty.example
            Assert.Equal("override.example", AppSettingReader.DefaultApiDomain);
            // a list that is empty in the override defers to the main file
            Assert.Equal(new[] { "a", "b" }, ConfigurationUtil.ReadAppSettingStringList("Strings"));
        }

        [Fact]
        public void Blank_unparsable_or_relative_values_give_the_default()
        {
            // A blank setting returns the supplied default, not an empty string.
            Assert.Equal("d", ConfigurationUtil.ReadAppSettingString("Blank", "d"));
            // "Flag" does not parse as a boolean, so the default true is returned.
            Assert.True(ConfigurationUtil.ReadAppSettingBoolean("Flag", true));
            // The GUID list reader returns the configured GUID rather than the empty default.
            Assert.Equal(new[] { Guid.Parse("3f2504e0-4f89-11d3-9a0c-0305e82c3301") },
                         ConfigurationUtil.ReadAppSettingGuidList("Guids", Array.Empty<Guid>()));
            Assert.Null(AppSettingReader.WorkmanQuickLink); // relative URI
            // A missing connection string gives an empty string, not null.
            Assert.Equal(string.Empty, ConfigurationUtil.ReadConnectionString("none"));
        }

        [Fact]
        public void Required_missing_or_malformed_setting_values_throw()
        {
            // A required key with no valid value throws ApplicationException. The message names
            // the key and the file that was searched.
            var e = Assert.Throws<ApplicationException>(() => AppSettingReader.EmailSendGridApiKey);
            Assert.StartsWith("config does not contain valid value for sendgrid:api:key ", e.Message);
            Assert.Contains("web.config.override", e.Message);
            e = Assert.Throws<ApplicationException>(() => ConfigurationUtil.Configuration().RequireAppSettingString("none"));
            // Shows the exact message format: the file path first, then the key.
            Assert.Equal($"config {ConfigurationUtil.Configuration().FilePath} does not contain valid value for none", e.Message);
            // "Ints" holds a list, so reading it as one required int fails.
            Assert.Throws<ApplicationException>(() => ConfigurationUtil.RequireAppSettingInt32("Ints"));
            Assert.Throws<ApplicationException>(() => ConfigurationUtil.RequireAppSettingTimeSpan("none"));
            // This required value fails with InvalidOperationException, a different exception type
            // from the ones above.
            Assert.Throws<InvalidOperationException>(() => AppSettingReader.MyDeskLocalApiKey);
            // Asking for a configuration from a file that does not exist throws ArgumentException.
            Assert.Throws<ArgumentException>(() => ConfigurationUtil.Configuration(new FileInfo("missing.config")));
        }

        [Fact]
        public void Settings_LoadSettings_binds_appsettings_json_and_keeps_defaults_for_absent_keys()
        {
            // Each LoadSettings call binds its section from appsettings.json. Keys missing from
            // the file keep the class defaults.
            var azure = AzureSettings.LoadSettings();
            Assert.Equal("cid-123", azure.ClientId);
            Assert.Equal("https://localhost:7083/", azure.EmailCampaignRedirectUri);
            Assert.Equal("https://sqs.local/q1", SqsSettings.LoadSettings().SellerReportSendOnceQueueUrl);
            Assert.Equal(new Uri("http://svc.local/"), WcfSettings.LoadSettings().UrlAsUri);
            Assert.Equal("SG.test", SendgridSettings.LoadSettings().ApiKey);
            Assert.Equal("http://int.local/", InternalApiSettings.LoadSettings().BaseUrl);
            var sf = SalesforceSettings.LoadSettings();
            // Nested sections bind into child objects.
            Assert.Equal(5, sf.ListingPublisher.RunIntervalInMinutes);
            Assert.Equal("TORBERO_Alias__c", sf.TorberoAlias);
        }

        [Fact]
        public void Settings_extensions_register_options_and_read_the_redis_connection_string()
        {
            IConfiguration config = new ConfigurationBuilder().AddJsonFile("appsettings.json").Build();
            var services = new ServiceCollection();
            // LoadInternalApiSettings returns the bound settings and also registers options in
            // services.
            Assert.Equal("http://int.local/", config.LoadInternalApiSettings(services).InternalApiBase);
            var options = new InternalApiSettings();
            // The registered IConfigureOptions instances are applied by hand to a fresh object, to
            // check that the registration binds the same BaseUrl.
            foreach (var c in services.Select(d => d.ImplementationInstance).OfType<IConfigureOptions<InternalApiSettings>>())
            {
                c.Configure(options);
            }
            Assert.Equal("http://int.local/", options.BaseUrl);
            // The Redis connection string matches the one that ConfigurationUtil read from
            // web.config.
            Assert.Equal("redis://cache.local:6379", config.LoadCacheSettings(services).Redis);
        }

        [Fact]
        public void Relative_wcf_settings_url_throws_on_UrlAsUri()
        {
            var wcf = new WcfSettings { Url = "services/relative" };
            // A relative Url cannot become an absolute Uri, so the getter throws.
            Assert.Throws<InvalidOperationException>(() => wcf.UrlAsUri);
        }
    }
}
