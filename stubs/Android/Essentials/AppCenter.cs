// Stand-in for Microsoft.AppCenter (AppCenter, Analytics, Crashes), which is not served.
// A sign-in/analytics service is not rebuilt: Start and events only write to the log, and the
// install id is made once and kept in the app's preferences.
using Microsoft.Maui.Storage;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        private const string KeyInstallId = "AppCenter.InstallId";

        public static void Start(string appSecret, params Type[] services) =>
            Console.WriteLine($"[AppCenter] Start: {string.Join(", ", services.Select(s => s.Name))}");

        public static Task<Guid?> GetInstallIdAsync()
        {
            var id = Preferences.Get(KeyInstallId, string.Empty);
            if (string.IsNullOrEmpty(id))
            {
                id = Guid.NewGuid().ToString();
                Preferences.Set(KeyInstallId, id);
            }
            return Task.FromResult<Guid?>(Guid.Parse(id));
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        public static void TrackEvent(string name, IDictionary<string, string> properties = null) =>
            Console.WriteLine($"[AppCenter] Event: {name}" + (properties == null ? "" : " " + string.Join(", ", properties.Select(p => $"{p.Key}={p.Value}"))));
    }
}

namespace Microsoft.AppCenter.Crashes
{
    /// <summary>
    /// Named as a service in AppCenter.Start; crash reports are not collected.
    /// </summary>
    public static class Crashes
    {
    }
}
