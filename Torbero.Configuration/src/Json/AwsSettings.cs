/*
 * Binds top-level keys of appsettings.json onto one shared instance by property name. LoadSettings
 * throws if the file is missing, and unbound properties keep their defaults.
 */
using Microsoft.Extensions.Configuration;

namespace Torbero.Configuration.Json;

public class AwsSettings
{
    private static readonly AwsSettings _instance = new();

    public static AwsSettings Instance => _instance;

    public static AwsSettings LoadSettings()
    {
        new ConfigurationBuilder()
            .AddJsonFile("appsettings.json")
            .Build()
            .Bind(Instance);

        return Instance;
    }

    public string AWSAccessKey { get; set; } = string.Empty;

    public string AWSSecretKey { get; set; } = string.Empty;

    public string AWSRegionSystemName { get; set; } = "us-west-2";
}
