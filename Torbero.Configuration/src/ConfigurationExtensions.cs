/*
 * Extension methods that read typed settings from System.Configuration.Configuration objects,
 * either a single file or an ordered sequence of files. Single-file string readers return the
 * trimmed value or an empty string. The typed readers parse that string and return a
 * caller-supplied default on failure. Sequence overloads walk the files in order and stop at the
 * first non-blank value, so the order chosen by ConfigurationUtil.Configurations decides which
 * file wins. Require variants call the matching reader and pass the result to a private Require
 * helper. That helper throws ApplicationException naming the key, plus the file path or paths for
 * strings and connection strings.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Text;

namespace Torbero.Configuration;

/// <summary>
/// Extensions to Configuration or to easily get at app and connection strings passed around as IEnumerable< Configuration >
/// </summary>
public static class ConfigurationExtensions
{

    #region connection



    /// <summary>
    /// Returns the raw connection string, untrimmed unlike app settings. Gives an empty string when
    /// the configuration has no connection strings, lacks the key or holds only whitespace. A null
    /// or blank key throws ArgumentException whose message is just the parameter name.
    /// </summary>
    public static string ReadConnectionString(this System.Configuration.Configuration configuration,
                                              string                                key)
    {
        if (string.IsNullOrWhiteSpace(key))
        {
            throw new ArgumentException(nameof(key));
        }

        // HasConnectionStrings is null-safe, so a null configuration also lands here and yields an
        // empty string instead of throwing.
        if (!configuration.HasConnectionStrings())
        {
            return string.Empty;
        }

        ConnectionStringSettings? setting = configuration.ConnectionStrings.ConnectionStrings[key];
        if (setting == null)
        {
            return string.Empty;
        }

        if (string.IsNullOrWhiteSpace(setting.ConnectionString))
        {
            return string.Empty;
        }

        return setting.ConnectionString;
    }

    /// <summary>
    /// A null sequence yields an empty string; otherwise the first configuration with a non-blank
    /// value wins. A blank key throws only if the sequence has at least one configuration, since
    /// the key check runs inside the single-file read.
    /// </summary>
    public static string ReadConnectionString(this IEnumerable<System.Configuration.Configuration> configurations,
                                              string                                                key)
    {
        if (configurations == null)
        {
            return string.Empty;
        }

        foreach (System.Configuration.Configuration c in configurations.ToList())
        {
            string value = c.ReadConnectionString(key);
            if (!string.IsNullOrWhiteSpace(value))
            {
                return value;
            }
        }

        return string.Empty;
    }

    public static string RequireConnectionString(this System.Configuration.Configuration configuration,
                                                 string                                key)
    {
        string value = configuration.ReadConnectionString(key);
        return configuration.Require(key, value);
    }


    /// <summary>
    /// The sequence is materialized once so the read and the error message built by Require
    /// enumerate the same files.
    /// </summary>
    public static string RequireConnectionString(this IEnumerable<System.Configuration.Configuration> configurations,
                                                 string                                               key)
    {
        var configs = configurations?.ToList();
        if (configs == null)
        {
            throw new ArgumentNullException(nameof(configurations));
        }

        string value = configs.ReadConnectionString(key);
        return configs.Require(key, value);
    }

    #endregion


    #region string
    /// <summary>
    /// Trims the stored value, so "  abc " comes back as "abc". Missing keys, whitespace-only
    /// values and configurations without appSettings all give an empty string, never null.
    /// </summary>
    public static string ReadAppSettingString(this System.Configuration.Configuration configuration, string key)
    {
        if (string.IsNullOrWhiteSpace(key))
        {
            throw new ArgumentException(nameof(key));
        }

        if (!configuration.HasAppSettings())
        {
            return string.Empty;
        }

        KeyValueConfigurationElement? setting = configuration.AppSettings.Settings[key];
        if (setting == null)
        {
            return string.Empty;
        }

        string? value = setting.Value;
        if (string.IsNullOrWhiteSpace(value))
        {
            return string.Empty;
        }

        return value!.Trim();
    }



    /// <summary>
    /// Convenience overload whose fallback is false, so a missing setting cannot be told apart from
    /// an explicit false.
    /// </summary>
    public static bool? ReadAppSettingBoolean(this IEnumerable<System.Configuration.Configuration> configurations, string? key) => configurations.ReadAppSettingBoolean(key, false);

    public static string? ReadAppSettingString(this IEnumerable<System.Configuration.Configuration> configurations, string? key) => configurations.ReadAppSettingString(key, string.Empty);

    /// <summary>
    /// Unlike the typed readers below, each file is parsed on its own. An override holding "yes" is
    /// skipped, and a main file holding "True" then gives true. A null sequence returns false
    /// regardless of def.
    /// </summary>
    public static bool? ReadAppSettingBoolean(this IEnumerable<System.Configuration.Configuration> configurations,
                                              string?                                               key,
                                              bool?                                                 def)
    {
        if (configurations == null)
        {
            return false;
        }

        foreach (System.Configuration.Configuration? c in configurations.ToList())
        {
            // The single-file read uses a null default, so only text bool.TryParse accepts stops
            // the search; a null key reaches it and throws ArgumentException.
            bool? value = c.ReadAppSettingBoolean(key: key!);
            if (value.HasValue)
            {
                return value.Value;
            }
        }

        return def;
    }

    /// <summary>
    /// Returns the first non-blank trimmed value across the files, or def when none has one. A null
    /// sequence gives an empty string rather than def.
    /// </summary>
    public static string? ReadAppSettingString(this IEnumerable<System.Configuration.Configuration> configurations,
                                               string?                                               key,
                                               string?                                               def)
    {
        if (configurations == null)
        {
            return string.Empty;
        }

        foreach (System.Configuration.Configuration? c in configurations.ToList())
        {
            string? value = c.ReadAppSettingString(key!);
            if (!string.IsNullOrWhiteSpace(value))
            {
                return value;
            }
        }

        return def;
    }

    /// <summary>
    /// Throws ApplicationException naming this file's path when the trimmed value is empty.
    /// </summary>
    public static string RequireAppSettingString(this System.Configuration.Configuration configuration, string key)
    {
        string value = configuration.ReadAppSettingString(key);
        return configuration.Require(key, value);
    }


    /// <summary>
    /// A null sequence throws ArgumentNullException, and a blank result throws ApplicationException
    /// listing every file path. The nullable return type is never null on success.
    /// </summary>
    public static string? RequireAppSettingString(this IEnumerable<System.Configuration.Configuration> configurations, string key)
    {
        var configs = configurations?.ToList();
        if (configs == null)
        {
            throw new ArgumentNullException(nameof(configurations));
        }

        string value = configs.ReadAppSettingString(key);
        return configs.Require(key, value);
    }
    
    #endregion


    #region decimal


    /// <summary>
    /// Parses with decimal.TryParse under the current culture; a missing key reads as an empty
    /// string, which fails to parse and returns def.
    /// </summary>
    public static decimal? ReadAppSettingDecimal(this System.Configuration.Configuration configuration,
                                                 string                                key,
                                                 decimal?                              def = null)
    {
        string data = configuration.ReadAppSettingString(key);
        if (!decimal.TryParse(data, out decimal result))
        {
            return def;
        }

        return result;
    }

    public static double? ReadAppSettingDouble(this System.Configuration.Configuration configuration,
                                               string                                key,
                                               double?                               def = null)
    {
        string data = configuration.ReadAppSettingString(key);
        if (!double.TryParse(data, out double result))
        {
            return def;
        }

        return result;
    }


    /// <summary>
    /// The string search stops at the first non-blank value before parsing. An override holding
    /// "abc" therefore hides a main file's "1.5", and the result is def. The other scalar sequence
    /// readers here behave the same way.
    /// </summary>
    public static decimal? ReadAppSettingDecimal(this IEnumerable<System.Configuration.Configuration> configurations,
                                                 string                                               key,
                                                 decimal?                                             def = null)
    {
        string? data = configurations.ReadAppSettingString(key);
        if (!decimal.TryParse(data, out decimal result))
        {
            return def;
        }

        return result;
    }

    public static double? ReadAppSettingDouble(this IEnumerable<System.Configuration.Configuration> configurations,
                                               string                                               key,
                                               double?                                              def = null)
    {
        string? data = configurations.ReadAppSettingString(key!);
        if (!double.TryParse(data, out double result))
        {
            return def;
        }

        return result;
    }

    #endregion


    #region ushort
    /// <summary>
    /// Returns null rather than a default when the value is missing or outside 0 to 65535.
    /// </summary>
    public static ushort? ReadAppSettingUInt16(this System.Configuration.Configuration configuration, string key)
    {
        if (!ushort.TryParse(configuration.ReadAppSettingString(key), out ushort value))
        {
            return null;
        }

        return value;
    }


    /// <summary>
    /// Out-of-range text such as "70000" fails ushort.TryParse and yields def.
    /// </summary>
    public static ushort? ReadAppSettingUInt16(this IEnumerable<System.Configuration.Configuration> configurations,
                                               string                                               key,
                                               ushort?                                              def = null)
    {
        if (!ushort.TryParse(configurations.ReadAppSettingString(key), out ushort value))
        {
            return def;
        }

        return value;
    }

    /// <summary>
    /// The private Require overload is chosen by the ushort? argument and throws
    /// ApplicationException when it is null.
    /// </summary>
    public static ushort RequireAppSettingUInt16(this System.Configuration.Configuration configuration, string key)
    {
        ushort? v = configuration.ReadAppSettingUInt16(key);
        return Require(key, v);
    }

    public static ushort RequireAppSettingUInt16(this IEnumerable<System.Configuration.Configuration> configuration,
                                                 string                                               key)
    {
        ushort? v = configuration.ReadAppSettingUInt16(key);
        return Require(key, v);
    }

    #endregion


    /// <summary>
    /// bool.TryParse accepts true or false in any letter case; anything else gives def.
    /// </summary>
    public static bool? ReadAppSettingBoolean(this System.Configuration.Configuration configuration,
                                              string                                key,
                                              bool?                                 def = null)
    {
        string data = configuration.ReadAppSettingString(key);
        if (!bool.TryParse(data, out bool result))
        {
            return def;
        }

        return result;
    }

    #region int
    /// <summary>
    /// Text such as "12.5", or a value beyond the Int32 range, fails to parse and returns def.
    /// </summary>
    public static int? ReadAppSettingInt32(this System.Configuration.Configuration configuration,
                                           string                                key,
                                           int?                                  def = null)
    {
        string data = configuration.ReadAppSettingString(key);
        if (!int.TryParse(data, out int result))
        {
            return def;
        }

        return result;
    }


    public static int? ReadAppSettingInt32(this IEnumerable<System.Configuration.Configuration> configurations,
                                           string                                               key,
                                           int?                                                 def = null)
    {
        string data = configurations.ReadAppSettingString(key);
        if (!int.TryParse(data, out int result))
        {
            return def;
        }

        return result;
    }

    /// <summary>
    /// def is passed as null explicitly so a missing or bad value stays null and Require throws
    /// instead of receiving a default.
    /// </summary>
    public static int RequireAppSettingInt32(this System.Configuration.Configuration configuration, string key)
    {
        int? v = configuration.ReadAppSettingInt32(key, def: null);
        return Require(key, v);
    }

    public static int RequireAppSettingInt32(this IEnumerable<System.Configuration.Configuration> configuration,
                                             string                                               key)
    {
        int? v = configuration.ReadAppSettingInt32(key, def: null);
        return Require(key, v);
    }

    #endregion

    #region Uri
    /// <summary>
    /// Only absolute URIs are accepted, so a relative value like "example/path" returns null.
    /// </summary>
    public static Uri? ReadAppSettingUri(this System.Configuration.Configuration configuration, string key)
    {
        string? data = configuration.ReadAppSettingString(key);
        return Uri.TryCreate(data, UriKind.Absolute, out Uri? result) ? result : null;
    }


    public static Uri? ReadAppSettingUri(this IEnumerable<System.Configuration.Configuration> configurations,
                                         string                                               key,
                                         Uri?                                                 def = null)
    {

        string? data = configurations.ReadAppSettingString(key);
        return Uri.TryCreate(data, UriKind.Absolute, out Uri? result) ? result : def;
    }

    public static Uri RequireAppSettingUri(this System.Configuration.Configuration configuration, string key)
    {
        Uri? v = configuration.ReadAppSettingUri(key);
        return Require(key, v);
    }

    public static Uri RequireAppSettingUri(this IEnumerable<System.Configuration.Configuration> configurations,
                                           string                                               key)
    {
        Uri? v = configurations.ReadAppSettingUri(key);
        return Require(key, v);
    }


    #endregion

    public static Guid ReadAppSettingGuid(this IEnumerable<System.Configuration.Configuration> configurations,
                                          string                                               key) => configurations.ReadAppSettingGuid(key, Guid.Empty);

    public static Guid ReadAppSettingGuid(this IEnumerable<System.Configuration.Configuration> configurations,
                                          string                                               key,
                                          Guid                                                 def)
    {
        string? data = configurations.ReadAppSettingString(key);
        return Guid.TryParse(data, out Guid result) ? result : def;
    }

    /// <summary>
    /// Splits on commas and silently drops blank or unparsable entries. Returns def when the value
    /// is blank or no entry parses, and otherwise the parsed GUIDs in their original order.
    /// </summary>
    public static IEnumerable<Guid>? ReadAppSettingGuidList(this IEnumerable<System.Configuration.Configuration> configurations,
                                                            string                                               key,
                                                            IEnumerable<Guid>                                    def)
    {
        string? data = configurations.ReadAppSettingString(key);
        if (string.IsNullOrWhiteSpace(data))
        {
            return def;
        }

        List<Guid> result = new();

        foreach (string item in data!.Split(','))
        {
            if (string.IsNullOrWhiteSpace(item))
            {
                continue;
            }

            if (!Guid.TryParse(item, out Guid g))
            {
                continue;
            }

            result.Add(g);
        }

        return result.Count > 0 ? (IEnumerable<Guid>?)result : def;
    }

    #region strings
    /// <summary>
    /// Never returns null: a missing value gives an empty list. "a, b,,c " gives ["a", "b", "c"]
    /// because blank items are dropped and the rest trimmed.
    /// </summary>
    public static IEnumerable<string>? ReadAppSettingStringList(this System.Configuration.Configuration configuration,
                                                                string                                key)
    {
        string? data = configuration.ReadAppSettingString(key);

        List<string> result = new();
        if (string.IsNullOrWhiteSpace(data))
        {
            return result;
        }

        foreach (string item in data!.Split(','))
        {
            if (string.IsNullOrWhiteSpace(item))
            {
                continue;
            }

            result.Add(item.Trim());
        }

        return result;
    }

    /// <summary>
    /// Returns def whenever no configuration yields at least one item, so an empty result never
    /// reaches the caller.
    /// </summary>
    public static IEnumerable<string>? ReadAppSettingStringList(this IEnumerable<System.Configuration.Configuration> configurations,
                                                                string                                               key,
                                                                IEnumerable<string>?                                 def)
    {
        IEnumerable<string>? value = configurations.ReadAppSettingStringList(key);
        if (value == null)
        {
            return def;
        }

        List<string> result = value.ToList();
        if (!result.Any())
        {
            return def;
        }

        return result;
    }

    /// <summary>
    /// Unlike the scalar sequence readers, each file is split on its own and a file yielding no
    /// items is skipped. An override holding ",," therefore falls through to the main file. A null
    /// sequence is treated as empty, and the result is then an empty sequence.
    /// </summary>
    public static IEnumerable<string>? ReadAppSettingStringList(this IEnumerable<System.Configuration.Configuration> configurations,
                                                                string                                               key)
    {
        foreach (System.Configuration.Configuration c in (configurations == null
                                                               ? new()
                                                               : configurations.ToList()))
        {
            IEnumerable<string>? configsList = c.ReadAppSettingStringList(key);
            if (configsList == null)
            {
                continue;
            }

            List<string> list = configsList.ToList();
            if (!list.Any())
            {
                continue;
            }

            return list;
        }

        return Enumerable.Empty<string>();
    }

    #endregion


    #region integers
    /// <summary>
    /// Entries that fail int.TryParse are dropped, so "1, x, 3" gives [1, 3]. int.TryParse's
    /// default style allows surrounding whitespace, hence no explicit trim. A missing value gives
    /// an empty list.
    /// </summary>
    public static IEnumerable<int>? ReadAppSettingInt32List(this System.Configuration.Configuration configuration,
                                                           string                                key)
    {
        string? data = configuration.ReadAppSettingString(key);

        List<int> result = new();
        if (string.IsNullOrWhiteSpace(data))
        {
            return result;
        }

        foreach (string item in data!.Split(','))
        {
            if (!int.TryParse(item, out int v))
            {
                continue;
            }

            result.Add(v);
        }

        return result;
    }

    /// <summary>
    /// The first file with at least one valid integer wins; a file whose entries all fail to parse
    /// counts as empty and the next file is tried.
    /// </summary>
    public static IEnumerable<int>? ReadAppSettingInt32List(this IEnumerable<System.Configuration.Configuration> configurations,
                                                           string                                               key)
    {
        foreach (System.Configuration.Configuration c in (configurations == null
                                                               ? new()
                                                               : configurations.ToList()))
        {
            IEnumerable<int>? configsList = c.ReadAppSettingInt32List(key);
            if (configsList == null)
            {
                continue;
            }

            List<int> list = configsList.ToList();
            if (!list.Any())
            {
                continue;
            }

            return list;
        }

        return Enumerable.Empty<int>();
    }

    /// <summary>
    /// Throws ApplicationException when the list is empty, since the reader returns an empty list
    /// rather than null for missing values.
    /// </summary>
    public static IEnumerable<int> RequireAppSettingInt32List(this System.Configuration.Configuration configuration, string key)
    {
        IEnumerable<int>? v = configuration.ReadAppSettingInt32List(key);
        return Require(key, v);
    }

    public static IEnumerable<int> RequireAppSettingInt32List(this IEnumerable<System.Configuration.Configuration> configuration,
                                                              string                                               key)
    {
        IEnumerable<int>? v = configuration.ReadAppSettingInt32List(key);
        return Require(key, v);
    }


    /// <summary>
    /// Routes to RequireStringList, which throws when no file yields a non-blank item.
    /// </summary>
    public static IEnumerable<string> RequireAppSettingStringList(this IEnumerable<System.Configuration.Configuration> configuration,
                                                                  string                                               key)
    {
        IEnumerable<string>? v = configuration.ReadAppSettingStringList(key);
        return RequireStringList(key, v);
    }
    #endregion    

    /// <summary>
    /// Null-safe at every level; a configuration whose appSettings section has zero entries counts
    /// as having none.
    /// </summary>
    public static bool HasAppSettings(this System.Configuration.Configuration configuration) => (configuration?.AppSettings?.Settings?.Count ?? 0) > 0;

    public static bool HasConnectionStrings(this System.Configuration.Configuration configuration) => (configuration?.ConnectionStrings?.ConnectionStrings?.Count ?? 0) > 0;

    private static ushort Require(string key, ushort? value = null) =>
        !value.HasValue
        ? throw new ApplicationException("config does not contain valid UInt16 for " + key)
        : value.Value;


    private static int Require(string key, int? value = null) =>
        !value.HasValue
        ? throw new ApplicationException("config does not contain valid Int32 for " + key)
        : value.Value;

    private static Uri Require(string key, Uri? value = null) =>
        value ?? throw new ApplicationException("config does not contain valid Uri for " + key);

    /// <summary>
    /// Materializes the sequence once so the emptiness check and the returned list come from the
    /// same enumeration.
    /// </summary>
    private static IEnumerable<int> Require(string key, IEnumerable<int>? value = null)
    {
        string err = "config does not contain valid Int32 list for " + key;
        if (value == null)
        {
            throw new ApplicationException(err);
        }

        List<int> list = value.ToList();
        if (!list.Any())
        {
            throw new ApplicationException(err);
        }

        return list;
    }

    private static IEnumerable<string> RequireStringList(string key, IEnumerable<string>? value = null)
    {
        string err = "config does not contain valid string list for " + key;
        if (value == null)
        {
            throw new ApplicationException(err);
        }

        List<string> list = value.ToList();
        if (!list.Any())
        {
            throw new ApplicationException(err);
        }

        return list;
    }




    /// <summary>
    /// Used by the single-file Require methods; the message carries this configuration's FilePath.
    /// </summary>
    private static string Require(this System.Configuration.Configuration configuration, string key, string? value = null) =>
        string.IsNullOrWhiteSpace(value)
            ? throw new ApplicationException("config " + configuration.FilePath + " does not contain valid value for " + key)
            : value!;



    /// <summary>
    /// Enumerates the sequence again to list each file path on its own line, so callers pass an
    /// already materialized list.
    /// </summary>
    private static string? Require(this IEnumerable<System.Configuration.Configuration> configuration,
                                   string                                               key,
                                   string?                                              value = null)
    {
        if (!string.IsNullOrWhiteSpace(value))
        {
            return value;
        }

        StringBuilder message = new();
        message.Append("config does not contain valid value for " + key + " ");
        foreach (System.Configuration.Configuration c in configuration)
        {
            message.AppendLine(c.FilePath);
        }

        throw new ApplicationException(message.ToString());
    }
}
