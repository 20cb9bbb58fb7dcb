/*
 * Persists app settings through MAUI Preferences. Each setting is a property that reads its value
 * under a fixed key and falls back to a hard-coded default when nothing is stored or the read
 * throws. Scalars, strings and DateTime values go straight to Preferences, and enums are cast to
 * int. The search criteria and the recent suggestions are stored as JSON strings through
 * Newtonsoft.Json. Criteria and RecentSuggestions keep the loaded object in a field, so later
 * reads return that same instance, and changes made to it stay in memory until its setter runs
 * again. CurrentState and IsDarkMode are built on HomeState and Theme, so their defaults follow
 * those properties.
 */
namespace TORBERO.Mobile.Shared.Handlers
{
    using System;
    using System.Collections.Generic;
    using TORBERO.Mobile.Shared.Models;
    using Microsoft.Maui.Storage;
    using Newtonsoft.Json;

    /// <summary>
    /// Wraps MAUI Preferences: every getter returns its default, and every setter logs and ignores
    /// any storage exception, except the RecentSuggestions setter.
    /// </summary>
    internal class PreferenceHandler
    {
        /// <summary>
        /// This is only the initial capacity of a new stack; nothing here limits its size.
        /// </summary>
        private const int RecentSuggestionMaxCapacity = 10;

        /// <summary>
        /// These defaults are returned both when a key is missing and when the Preferences call
        /// throws, so callers cannot tell the two cases apart.
        /// </summary>
        private const float DefaultZoomLevel = 15;
        /// <summary>
        /// Location reads each coordinate with its own default, so if only one coordinate has been
        /// stored, the other comes from these constants.
        /// </summary>
        private const double DefaultLatitude = 47.6101490728426;
        private const double DefaultLongitude = -122.197073400021;

        #region Preference keys

        /// <summary>
        /// The key strings are the names values are saved under on the device. Renaming one makes
        /// its property fall back to the default and leaves the old value under the old name. Two
        /// properties sharing a key would overwrite each other's value.
        /// </summary>
        private const string KeyIsDevMode = "IsDevMode";
        private const string KeyIsDarkMode = "IsDarkMode";
        private const string KeyIsForceFirstLaunch = "IsForceFirstLaunch";
        private const string KeyIsSearchOnStartup = "IsSearchOnStartupEnabled";
        private const string KeyIsPushNotificationsEnabled = "IsPushNotificationsEnabled";
        private const string KeyIsFirstRun = "IsFirstRun";
        private const string KeyFirstRunCounter = "FirstRunCounter";
        private const string KeyHomeState = "HomeScreen";
        private const string KeyCurrentState = "CurrentScreen";
        private const string KeyCustomApi = "CustomAPI";
        private const string KeyCurrentStartScreen = "CurrentStartScreen";
        private const string KeyDisplayNumberOfListings = "Display number of listings";
        private const string KeyCriteria = "Criteria";
        private const string KeyRecentSuggestions = "RecentSuggestions";
        private const string KeyLocalBrandingAccount = "LocalBrandingAccount";
        private const string KeyIsAutoSearchOnPanEnabled = "AutoSearchOnPan";
        private const string KeyIsProxyEnabled = "Proxy";
        private const string KeyHost = "Host";
        private const string KeyPort = "Port";
        private const string KeyLocationLatitude = "Location latitude";
        private const string KeyLocationLongitude = "Location longitude";
        private const string KeyZoomLevel = "Location zoom level";
        private const string KeyLastFirstRunCheck = "Last first run check";
        private const string KeyDeviceId = "Device Id";
        private const string KeyDeviceToken = "Device Token";
        private const string KeyThemeType = "Theme Type";
        private const string KeyLastSyncDate = "Last sync data";

        #endregion
        #region Preferences

        /// <summary>
        /// Enums are stored as ints, so renumbering ScreenType or ThemeType changes the meaning of
        /// values already saved.
        /// </summary>
        internal Resources.ScreenType HomeState
        {
            // Preferences.Get with an int default returns the stored int, which is cast without
            // checking that it names a defined ScreenType member, so any stored number comes back
            // as that raw value.
            get
            {
                try
                {
                    return (Resources.ScreenType)Preferences.Get(KeyHomeState, (int)Resources.ScreenType.Map);
                }
                catch (Exception ex)
                {
                    // The exception is only written to the console; the caller gets Map and no
                    // sign that the read failed.
                    Console.WriteLine(ex);

                    return Resources.ScreenType.Map;
                }
            }

            // A failed write is logged and swallowed, so the next read still returns the
            // previously stored value, or Map if none was stored.
            set
            {
                try
                {
                    Preferences.Set(KeyHomeState, (int)value);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
        }

        internal Resources.ScreenType CurrentState
        {
            get
            {
                try
                {
                    // When no current screen is saved, the saved home screen is used, which itself
                    // defaults to Map.
                    return (Resources.ScreenType)Preferences.Get(KeyCurrentState, (int)HomeState);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);

                    // If the read throws, HomeState is read instead; it has its own catch and
                    // returns Map when its own read fails.
                    return HomeState;
                }
            }

            // CurrentState and HomeState use separate keys, so writing CurrentState leaves the
            // saved home screen unchanged.
            set
            {
                try
                {
                    Preferences.Set(KeyCurrentState, (int)value);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
        }

        internal Resources.ScreenType CurrentStartScreen
        {
            get
            {
                try
                {
                    // Unlike CurrentState, this setting does not fall back to HomeState; it
                    // defaults to ScreenType.Default on its own key.
                    return (Resources.ScreenType)Preferences.Get(KeyCurrentStartScreen, (int)Resources.ScreenType.Default);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);

                    return Resources.ScreenType.Default;
                }
            }

            set
            {
                try
                {
                    Preferences.Set(KeyCurrentStartScreen, (int)value);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
        }

        internal bool IsDarkMode
        {
            get
            {
                try
                {
                    // This is derived from Theme: Unspecified reads as false, and setting it
                    // stores only Dark or Light.
                    return Theme == Resources.ThemeType.Dark;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);

                    // This catch falls back to true, so a failure reads as dark even though an
                    // unset Theme reads as false.
                    return true;
                }
            }

            set
            {
                try
                {
                    // Setting false stores Light, so after any write Theme is no longer
                    // Unspecified, and this property cannot bring back the unset state.
                    Theme = value ? Resources.ThemeType.Dark : Resources.ThemeType.Light;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
        }

        /// <summary>
        /// The boolean settings fall into two groups. Search on startup, push notifications, auto
        /// search on pan and first run default to true, and the rest default to false. The catch
        /// returns the same value, so a failed read matches an unset key.
        /// </summary>
        internal bool IsSearchOnStartup
        {
            get
            {
                try
                {
                    return Preferences.Get(KeyIsSearchOnStartup, true);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);

                    return true;
                }
            }

            set
            {
                try
                {
                    Preferences.Set(KeyIsSearchOnStartup, value);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
        }

        internal bool IsPushNotificationsEnabled
        {
            get
            {
                try
                {
                    return Preferences.Get(KeyIsPushNotificationsEnabled, true);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);

                    return true;
                }
            }

            set
            {
                try
                {
                    Preferences.Set(KeyIsPushNotificationsEnabled, value);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
        }

        internal bool IsAutoSearchOnPanEnabled
        {
            get
            {
                try
                {
                    return Preferences.Get(KeyIsAutoSearchOnPanEnabled, true);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);

                    return true;
                }
            }

            set
            {
                try
                {
                    Preferences.Set(KeyIsAutoSearchOnPanEnabled, value);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
        }

        internal bool IsDisplayNumberOfListingsEnabled
        {
            get
            {
                try
                {
                    return Preferences.Get(KeyDisplayNumberOfListings, false);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);

                    return false;
                }
            }

            set
            {
                try
                {
                    Preferences.Set(KeyDisplayNumberOfListings, value);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
        }

        /// <summary>
        /// Developer mode and forced first launch read false until something stores true, so both
        /// stay off on a fresh install.
        /// </summary>
        internal bool IsDeveloperMode
        {
            get
            {
                try
                {
                    return Preferences.Get(KeyIsDevMode, false);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    return false;
                }
            }

            set
            {
                try
                {
                    Preferences.Set(KeyIsDevMode, value);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
        }
        internal bool IsForceFirstLaunch
        {
            get
            {
                try
                {
                    return Preferences.Get(KeyIsForceFirstLaunch, false);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);

                    return false;
                }
            }

            set
            {
                try
                {
                    Preferences.Set(KeyIsForceFirstLaunch, value);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
        }

        /// <summary>
        /// The proxy switch, host and port are three separate keys, each read and written on its
        /// own, so setting one leaves the other two as stored.
        /// </summary>
        internal bool IsProxyEnabled
        {
            get
            {
                try
                {
                    return Preferences.Get(KeyIsProxyEnabled, false);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);

                    return false;
                }
            }

            set
            {
                try
                {
                    Preferences.Set(KeyIsProxyEnabled, value);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
        }

        /// <summary>
        /// A failed read also reports true, so a storage error looks the same as a first run to the
        /// caller.
        /// </summary>
        internal bool IsFirstRun
        {
            get
            {
                try
                {
                    return Preferences.Get(KeyIsFirstRun, true);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);

                    return true;
                }
            }

            set
            {
                try
                {
                    Preferences.Set(KeyIsFirstRun, value);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
        }

        /// <summary>
        /// -1 means no branding account has been stored.
        /// </summary>
        internal int LocalBrandingAccount
        {
            get
            {
                try
                {
                    return Preferences.Get(KeyLocalBrandingAccount, -1);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);

                    return -1;
                }
            }

            // Any int is stored unchanged, so storing -1 later reads back as the same value used
            // for no stored account.
            set
            {
                try
                {
                    Preferences.Set(KeyLocalBrandingAccount, value);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
        }

        internal int ProxyPort
        {
            get
            {
                try
                {
                    // The getter returns 8888 when nothing is stored, and the setter stores any
                    // int unchanged.
                    return Preferences.Get(KeyPort, 8888);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);

                    return 8888;
                }
            }

            set
            {
                try
                {
                    Preferences.Set(KeyPort, value);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
        }
        internal string ProxyHost
        {
            get
            {
                try
                {
                    // The host string is stored as given; this class applies no format check to
                    // it.
                    return Preferences.Get(KeyHost, "127.0.0.1");
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);

                    return "127.0.0.1";
                }
            }

            set
            {
                try
                {
                    Preferences.Set(KeyHost, value);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
        }
        internal string CustomApiUrl
        {
            get
            {
                try
                {
                    // The built-in api address is returned both when no custom one is saved and
                    // when the read throws.
                    return Preferences.Get(KeyCustomApi, "https://public-api.realestate.example");
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);

                    return "https://public-api.realestate.example";
                }
            }

            set
            {
                try
                {
                    Preferences.Set(KeyCustomApi, value);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
        }
        internal string DeviceId
        {
            get
            {
                try
                {
                    // DeviceId and DeviceToken return string.Empty both when nothing is stored and
                    // when the read fails, so callers see the two cases alike.
                    return Preferences.Get(KeyDeviceId, string.Empty);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);

                    return string.Empty;
                }
            }

            set
            {
                try
                {
                    Preferences.Set(KeyDeviceId, value);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
        }

        internal string DeviceToken
        {
            get
            {
                try
                {
                    return Preferences.Get(KeyDeviceToken, string.Empty);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);

                    return string.Empty;
                }
            }

            set
            {
                try
                {
                    Preferences.Set(KeyDeviceToken, value);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
        }

        /// <summary>
        /// Theme is the stored value behind IsDarkMode. Writing Theme directly can store
        /// Unspecified, which IsDarkMode then reads as false.
        /// </summary>
        internal Resources.ThemeType Theme
        {
            get
            {
                try
                {
                    return (Resources.ThemeType)Preferences.Get(KeyThemeType, (int)Resources.ThemeType.Unspecified);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);

                    return Resources.ThemeType.Unspecified;
                }
            }

            set
            {
                try
                {
                    Preferences.Set(KeyThemeType, (int)value);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
        }

        /// <summary>
        /// With no saved value this returns the current time, so a first read looks like a check
        /// that just happened.
        /// </summary>
        internal DateTime LastFirstRunCheck
        {
            get
            {
                try
                {
                    return Preferences.Get(KeyLastFirstRunCheck, DateTime.Now);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);

                    // The catch also returns the current time, so each failed read gives a
                    // different value.
                    return DateTime.Now;
                }
            }

            set
            {
                try
                {
                    Preferences.Set(KeyLastFirstRunCheck, value);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
        }

        internal DateTime LastSyncDate
        {
            get
            {
                try
                {
                    // A fixed default is used here rather than the current time, so repeated reads
                    // before any write return the same value.
                    return Preferences.Get(KeyLastSyncDate, new DateTime(2022, 7, 1));
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);

                    return new DateTime(2022, 7, 1);
                }
            }

            set
            {
                try
                {
                    Preferences.Set(KeyLastSyncDate, value);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
        }

        /// <summary>
        /// This field caches the criteria, so storage is read at most once per instance unless the
        /// setter replaces it.
        /// </summary>
        private CompatSearchCriteria _criteria;
        internal CompatSearchCriteria Criteria
        {
            get
            {
                // Being non-null is what marks the cache as loaded. After the setter is given
                // null, storage holds the JSON text null, which deserializes to null, so the next
                // read returns Default.
                if (_criteria != null)
                {
                    return _criteria;
                }

                try
                {
                    // An empty or missing string gives null from JsonConvert, which falls through
                    // to the Default criteria below.
                    string criteriaJson = Preferences.Get(KeyCriteria, string.Empty);

                    // Malformed JSON throws here, and the catch leaves _criteria null so that
                    // Default is used instead.
                    _criteria = JsonConvert.DeserializeObject<CompatSearchCriteria>(criteriaJson);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    Console.WriteLine("Could not deserialize criteria: " + ex.Message);
                }

                // The Default value is cached but not written to storage until the setter runs.
                return _criteria ?? (_criteria = CompatSearchCriteria.Default);
            }

            set
            {
                // The caller's instance becomes the cached one, so edits made to it afterwards
                // change what the getter returns but not the stored JSON until the setter runs
                // again.
                _criteria = value;

                // Serialization is outside the try, so a serializer error will throw to the caller
                // even though the field is already assigned.
                string json = JsonConvert.SerializeObject(_criteria);

                try
                {
                    Preferences.Set(KeyCriteria, json);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
        }

        private Stack<Suggestion> _recentSuggestions;
        internal Stack<Suggestion> RecentSuggestions
        {
            get
            {
                if (_recentSuggestions == null)
                {
                    try
                    {
                        // Missing or unreadable JSON leaves the field null, and the check below
                        // then replaces it with an empty stack.
                        string recentJson = Preferences.Get(KeyRecentSuggestions, string.Empty);
                        // Newtonsoft fills a Stack by pushing items in the order they are listed.
                        // The JSON order is top first, so the loaded stack is rebuilt to put the
                        // top item back on top.
                        Stack<Suggestion> loaded = JsonConvert.DeserializeObject<Stack<Suggestion>>(recentJson);
                        // For example, JSON [A, B, C] with A on top is loaded by pushing A, B,
                        // then C, leaving C on top. Copying that stack pushes C, B, then A, so A
                        // is on top again.
                        _recentSuggestions = loaded == null ? null : new Stack<Suggestion>(loaded);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex);
                        Console.WriteLine("Could not deserialize recent suggestions: " + ex.Message);
                    }

                    if (_recentSuggestions == null)
                    {
                        // This empty stack is cached but not saved, so storage stays empty until
                        // the setter runs.
                        _recentSuggestions = new Stack<Suggestion>(RecentSuggestionMaxCapacity);
                    }
                }

                // The same stack instance is returned on every read, so Push and Pop change memory
                // only; just the setter writes them to storage.
                return _recentSuggestions;
            }

            // This setter has no try/catch, so a storage or serialization failure reaches the
            // caller, AddToRecent.
            set
            {
                // Assigning back the very instance the getter returned still serializes and writes
                // it, which is how in-place pushes become stored.
                _recentSuggestions = value;

                // Serialization lists the items top first, which is the order the getter relies on
                // when it rebuilds the stack.
                string json = JsonConvert.SerializeObject(_recentSuggestions);

                Preferences.Set(KeyRecentSuggestions, json);
            }
        }

        internal LatLong Location
        {
            get
            {
                try
                {
                    // Both coordinates are read inside one try, so if either read throws, both
                    // default values are returned together.
                    return new LatLong
                    {
                        Latitude = Preferences.Get(KeyLocationLatitude, DefaultLatitude),
                        Longitude = Preferences.Get(KeyLocationLongitude, DefaultLongitude)
                    };
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);

                    return new LatLong
                    {
                        Latitude = DefaultLatitude,
                        Longitude = DefaultLongitude
                    };
                }
            }

            set
            {
                try
                {
                    // Latitude and longitude are written one after the other, so a failure between
                    // them can leave a mixed pair.
                    Preferences.Set(KeyLocationLatitude, value.Latitude);
                    Preferences.Set(KeyLocationLongitude, value.Longitude);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
        }

        internal float ZoomLevel
        {
            get
            {
                try
                {
                    // The zoom level is stored as a float and defaults to 15.
                    return Preferences.Get(KeyZoomLevel, DefaultZoomLevel);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);

                    return DefaultZoomLevel;
                }
            }

            set
            {
                try
                {
                    // Any float is stored as given; this class enforces no zoom range.
                    Preferences.Set(KeyZoomLevel, value);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
        }

        #endregion

    }
}
