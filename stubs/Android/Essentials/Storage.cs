// Stand-in for Microsoft.Maui.Storage (Preferences, SecureStorage, FileSystem): the device's part.
// The served Microsoft.Maui.Essentials throws NotImplementedInReferenceAssemblyException for these
// on plain net10.0, so they are written here with only the members the client library calls.
// Preferences and SecureStorage persist as JSON files in FileSystem.AppDataDirectory, so values
// survive a restart as on a device (secure storage is not encrypted here).
using System.Globalization;
using System.Text.Json;

namespace Microsoft.Maui.Storage
{
    public static class FileSystem
    {
        /// <summary>
        /// The app's private data folder: the TORBERO_APP_DATA environment variable when set (tests
        /// and the host point it elsewhere), else a folder under the user's local app data.
        /// </summary>
        public static string AppDataDirectory
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("TORBERO_APP_DATA");
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Torbero");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
    }

    /// <summary>
    /// A string dictionary kept in one JSON file under AppDataDirectory.
    /// </summary>
    internal static class FileStore
    {
        private static readonly object Gate = new object();

        internal static string Read(string file, string key)
        {
            lock (Gate) return Load(file).TryGetValue(key, out var value) ? value : null;
        }

        internal static void Write(string file, string key, string value)
        {
            lock (Gate)
            {
                var values = Load(file);
                if (value == null) values.Remove(key); else values[key] = value;
                File.WriteAllText(Path.Combine(FileSystem.AppDataDirectory, file), JsonSerializer.Serialize(values));
            }
        }

        internal static void Clear(string file)
        {
            lock (Gate) File.Delete(Path.Combine(FileSystem.AppDataDirectory, file));
        }

        private static Dictionary<string, string> Load(string file)
        {
            var path = Path.Combine(FileSystem.AppDataDirectory, file);
            return File.Exists(path)
                ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) ?? new Dictionary<string, string>()
                : new Dictionary<string, string>();
        }
    }

    public static class Preferences
    {
        private const string File = "preferences.json";

        /// <summary>
        /// Supports string, bool, int, long, float, double and DateTime, as the device store does.
        /// </summary>
        public static T Get<T>(string key, T defaultValue)
        {
            var text = FileStore.Read(File, key);
            if (text == null) return defaultValue;
            if (typeof(T) == typeof(DateTime))
                return (T)(object)DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            return (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A null value removes the key.
        /// </summary>
        public static void Set<T>(string key, T value)
        {
            var text = value switch
            {
                null => null,
                DateTime date => date.ToString("o", CultureInfo.InvariantCulture),
                IConvertible convertible => convertible.ToString(CultureInfo.InvariantCulture),
                _ => throw new NotSupportedException($"Preferences cannot store {typeof(T).Name}")
            };
            FileStore.Write(File, key, text);
        }
    }

    public static class SecureStorage
    {
        private const string File = "securestorage.json";

        public static Task<string> GetAsync(string key) => Task.FromResult(FileStore.Read(File, key));

        public static Task SetAsync(string key, string value)
        {
            FileStore.Write(File, key, value ?? throw new ArgumentNullException(nameof(value)));
            return Task.CompletedTask;
        }

        public static void RemoveAll() => FileStore.Clear(File);
    }
}
