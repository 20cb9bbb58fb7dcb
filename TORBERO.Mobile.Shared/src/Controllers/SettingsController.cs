/*
 * Exposes user settings and app details to the settings screen as properties that read and write
 * straight through to PreferenceHandler, holding no values itself. The handler is captured once in
 * the constructor as _preferenceManager, while NotificationToken and
 * IsDisplayNumberOfListingsEnabled look it up on DataManager at each access. Version and ApiUrl
 * are read-only and built on each read.
 */
using System.Collections.Generic;
using TORBERO.Mobile.Shared.Handlers;
using TORBERO.Mobile.Shared.Interfaces;
using Microsoft.Maui.ApplicationModel;

namespace TORBERO.Mobile.Shared.Controllers
{
    public class SettingsController : ISettingsController, ILogger
    {
        private readonly DataManager _dataManager;
        /// <summary>
        /// Holds the PreferenceHandler present at construction; a later reassignment on the
        /// DataManager would not reach this field.
        /// </summary>
        private readonly PreferenceHandler _preferenceManager;

        public bool IsDarkMode
        {
            get => _preferenceManager.IsDarkMode;
            set => _preferenceManager.IsDarkMode = value;
        }

        public bool IsAutoSearchOnPanEnabled
        {
            get => _preferenceManager.IsAutoSearchOnPanEnabled;
            set => _preferenceManager.IsAutoSearchOnPanEnabled = value;
        }

        public bool IsSearchOnStartupEnabled
        {
            get => _preferenceManager.IsSearchOnStartup;
            set => _preferenceManager.IsSearchOnStartup = value;
        }

        public bool IsPushNotificationsEnabled
        {
            get => _preferenceManager.IsPushNotificationsEnabled;
            set => _preferenceManager.IsPushNotificationsEnabled = value;
        }

        public bool IsDeveloperMode
        {
            get => _preferenceManager.IsDeveloperMode;
            set => _preferenceManager.IsDeveloperMode = value;
        }

        /// <summary>
        /// Formatted as the version string followed by the build string in parentheses.
        /// </summary>
        public string Version => AppInfo.VersionString + " (" + AppInfo.BuildString + ")";
        public string ApiUrl => _dataManager.ApiHandler.ApiUrl;
        /// <summary>
        /// Read-only here; the value is written by the controllers' SendNotificationToken.
        /// </summary>
        public string NotificationToken { get => _dataManager.PreferenceHandler.DeviceToken; }
        public bool IsDisplayNumberOfListingsEnabled
        {
            get => _dataManager.PreferenceHandler.IsDisplayNumberOfListingsEnabled;
            set => _dataManager.PreferenceHandler.IsDisplayNumberOfListingsEnabled = value;
        }

        public IDictionary<string, string> LogProperties
        {
            get
            {
                var properties = new Dictionary<string, string>();
                if (_dataManager.PropertyTrackerHandler?.Token != null && _dataManager.PropertyTrackerHandler.Profile != null)
                {
                    // A token may be present without a loaded Profile, so both are checked.
                    properties.Add("User Id", _dataManager.PropertyTrackerHandler.Profile.RosterAccountId.ToString());
                }

                return properties;
            }
        }

        internal SettingsController(DataManager dataManager)
        {
            _dataManager = dataManager;
            _preferenceManager = dataManager.PreferenceHandler;
        }
    }
}
