/*
 * Locates the application's configuration files, caches them and exposes static read and require
 * helpers that run the ConfigurationExtensions methods against them. Configuration resolves the
 * main file, preferring web.config in the application base directory over the executable's config,
 * and caches it under a lock. On its first call, Configurations queues a sibling file named after
 * the main file's path plus ".override" ahead of the main file. Since the sequence readers take
 * the first non-blank value, override settings shadow main ones. Later calls reuse the cached
 * Configuration objects, and each static wrapper goes through Configurations on every call.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;

namespace Torbero.Configuration;

/// <summary>
/// wrappers for each thing we want to read; will handle throwing errors
/// </summary>
public static class ConfigurationUtil
{
    /// <summary>
    /// Queue order is search order: the override file, when present, is enqueued before the main
    /// file.
    /// </summary>
    private static readonly ConcurrentQueue<System.Configuration.Configuration> _cacheConfigurations = new();



    private static System.Configuration.Configuration? CacheConfiguration { get; set; }

    /// <summary>
    /// returns the override config file, if found, and the main config file
    /// </summary>
    /// <returns></returns>
    public static IEnumerable<System.Configuration.Configuration> Configurations()
    {
        // Returns a new list each time, so callers can enumerate without touching the shared
        // queue.
        if (_cacheConfigurations.Any())
        {
            return _cacheConfigurations.ToList();
        }

        {
            //add main config
            System.Configuration.Configuration current = Configuration();
            //add override as first, then main
            FileInfo overrideFile = new(current.FilePath + ".override");
            // For a main file at app.exe.config this looks for app.exe.config.override; when that
            // is absent, only the main file is queued.
            if (overrideFile.Exists)
            {
                System.Configuration.Configuration o = Configuration(file: overrideFile);
                _cacheConfigurations.Enqueue(o);
            }

            _cacheConfigurations.Enqueue(current);
        }
        return _cacheConfigurations.ToList();
    }




    /// <summary>
    /// gives back web.config if found in the base directory, otherwise the exe/dll .config
    /// </summary>
    public static System.Configuration.Configuration Configuration()
    {
        // The lock guards the check and assignment of CacheConfiguration, so concurrent first
        // calls resolve the main file once.
        lock (_cacheConfigurations)
        {
            if (CacheConfiguration != null)
            {
                return CacheConfiguration;
            }

            //expected if we find web.config, just use it
            FileInfo webConfigFile = new(AppDomain.CurrentDomain.BaseDirectory + "web.config");
            // web.config takes precedence; the executable's config is opened only when it is
            // absent.
            if (webConfigFile.Exists)
            {
                CacheConfiguration = Configuration(webConfigFile);
                return CacheConfiguration;
            }

            CacheConfiguration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

            return CacheConfiguration;
        }
    }


    /// <summary>
    /// opens the given config file
    /// </summary>
    public static System.Configuration.Configuration Configuration(FileInfo file)
    {

        // A null or nonexistent file throws before any configuration is opened.
        if (file == null)
        {
            throw new ArgumentNullException(nameof(file));
        }

        if (!file.Exists)
        {
            throw new ArgumentException("file does not exist: " + file.FullName);
        }

        // Mapping the file as an exe config lets an arbitrary path, such as the override file, be
        // opened with the same API as the main config.
        ExeConfigurationFileMap configFile = new()
        {
            ExeConfigFilename = file.FullName
        };

        return ConfigurationManager.OpenMappedExeConfiguration(configFile, ConfigurationUserLevel.None);
    }


    public static string ReadConnectionString(string key)
        => Configurations().ReadConnectionString(key);

    public static string RequireConnectionString(string key)
        => Configurations().RequireConnectionString(key);

    public static bool? ReadAppSettingBoolean(string key, bool? def)
        => Configurations().ReadAppSettingBoolean(key, def);

    /// <summary>
    /// Returns def when no file holds text bool.TryParse accepts.
    /// </summary>
    public static bool ReadAppSettingBooleanValue(string key, bool def)
        => Configurations().ReadAppSettingBoolean(key, def) ?? def;

    public static string? ReadAppSettingString(string key)
        => Configurations().ReadAppSettingString(key);

    /// <summary>
    /// TimeSpan.Parse throws FormatException for text it can't read; "00:05:00" gives five minutes.
    /// </summary>
    public static TimeSpan RequireAppSettingTimeSpan(string key)
        => TimeSpan.Parse(RequireAppSettingString(key));

    public static string? ReadAppSettingString(string key, string def)
        => Configurations().ReadAppSettingString(key, def);

    public static IEnumerable<string>? ReadAppSettingStringList(string         key, IEnumerable<string>? def)
        => Configurations().ReadAppSettingStringList(key, def);

    public static IEnumerable<string>? ReadAppSettingStringList(string key)
        => Configurations().ReadAppSettingStringList(key);

    /// <summary>
    /// The null-forgiving operator rests on the require path throwing rather than returning a blank
    /// value.
    /// </summary>
    public static string RequireAppSettingString(string key)
        => Configurations().RequireAppSettingString(key)!;

    public static IEnumerable<string> RequireAppSettingStringList(string key)
        => Configurations().RequireAppSettingStringList(key);

    public static ushort? ReadAppSettingUInt16(string key, ushort? def = null)
        => Configurations().ReadAppSettingUInt16(key, def);

    public static ushort RequireAppSettingUInt16(string key)
        => Configurations().RequireAppSettingUInt16(key);

    public static int? ReadAppSettingInt32(string key, int? def = null)
        => Configurations().ReadAppSettingInt32(key, def);

    public static int RequireAppSettingInt32(string key)
        => Configurations().RequireAppSettingInt32(key);

    public static decimal? ReadAppSettingDecimal(string key, decimal? def = null) =>
        Configurations().ReadAppSettingDecimal(key, def);

    public static double? ReadAppSettingDouble(string key, double? def = null) =>
        Configurations().ReadAppSettingDouble(key, def);

    public static Uri? ReadAppSettingUri(string key, Uri? def = null) =>
        Configurations().ReadAppSettingUri(key, def);

    public static Uri RequireAppSettingUri(string key)
        => Configurations().RequireAppSettingUri(key);



    public static IEnumerable<int>? ReadAppSettingInt32List(string key)
        => Configurations().ReadAppSettingInt32List(key);

    public static Guid ReadAppSettingGuid(string key)
        => Configurations().ReadAppSettingGuid(key);

    public static Guid ReadAppSettingGuid(string key, Guid def)
        => Configurations().ReadAppSettingGuid(key, def);

    public static IEnumerable<Guid>? ReadAppSettingGuidList(string key, IEnumerable<Guid> def)
        => Configurations().ReadAppSettingGuidList(key, def);

    public static IEnumerable<int> RequireAppSettingInt32List(string key)
        => Configurations().RequireAppSettingInt32List(key);
}
