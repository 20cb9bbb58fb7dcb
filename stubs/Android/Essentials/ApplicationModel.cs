// Stand-in for Microsoft.Maui.ApplicationModel (AppInfo, VersionTracking): the device's part.
// The served Microsoft.Maui.Essentials throws NotImplementedInReferenceAssemblyException for these
// on plain net10.0, so they are written here with only the members the client library calls.
using System.Reflection;
using Microsoft.Maui.Storage;

namespace Microsoft.Maui.ApplicationModel
{
    /// <summary>
    /// Describes the running app from its entry assembly (the app on the stand-in host).
    /// </summary>
    public static class AppInfo
    {
        private static AssemblyName App => (Assembly.GetEntryAssembly() ?? typeof(AppInfo).Assembly).GetName();

        public static string Name => App.Name;

        public static string VersionString => (App.Version ?? new Version(1, 0)).ToString(3);

        public static string BuildString => (App.Version ?? new Version(1, 0)).Revision.ToString();
    }

    public static class VersionTracking
    {
        /// <summary>
        /// True only in the first process that runs with this data folder: a marker file in
        /// AppDataDirectory records the first launch.
        /// </summary>
        public static bool IsFirstLaunchEver => FirstLaunch.Value;

        private static readonly Lazy<bool> FirstLaunch = new Lazy<bool>(() =>
        {
            var marker = Path.Combine(FileSystem.AppDataDirectory, "versiontracking");
            if (File.Exists(marker)) return false;
            File.WriteAllText(marker, AppInfo.VersionString);
            return true;
        });
    }
}
