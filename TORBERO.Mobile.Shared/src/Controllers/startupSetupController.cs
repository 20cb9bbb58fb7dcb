/*
 * Exposes startup configuration, mostly as pass-throughs to the DataManager's preference handler,
 * with a few settings also pushed to its API handler. Reading and writing most properties goes
 * straight to stored preferences. CustomApiUrl and ApplyProxy also change the live API handler:
 * the URL only when the environment is Other, and the proxy whenever a host is given. RemoveProxy
 * clears only the live proxy, so the stored host, port and enabled flag stay in place for a later
 * ApplyProxy.
 */
using System.Net;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Resources;

namespace TORBERO.Mobile.Shared.Controllers
{
    public class StartupSetupController : IStartupSetupController
    {
        /// <summary>
        /// Shared holder of both the preference store and the API handler; every member reads or
        /// writes through it.
        /// </summary>
        private readonly DataManager _manager;

        public bool IsDarkMode => _manager.PreferenceHandler.IsDarkMode;

        public string CurrentApiUrl => _manager.ApiHandler.ApiUrl;

        public string CustomApiUrl
        {
            get => _manager.PreferenceHandler.CustomApiUrl;
            set
            {
                _manager.PreferenceHandler.CustomApiUrl = value;
                // The custom URL is always saved, but the live ApiUrl follows it only in the Other
                // environment; in Dev, for example, the saved value waits unused.
                if (_manager.CurrentEnvironment == EnvironmentType.Other)
                {
                    _manager.ApiHandler.ApiUrl = value;
                }
            }
        }

        public EnvironmentType EnvironmentSelected => _manager.CurrentEnvironment;

        public ScreenType ScreenSelected
        {
            get => _manager.PreferenceHandler.CurrentStartScreen;
            set => _manager.PreferenceHandler.CurrentStartScreen = value;
        }

        public bool IsProxyEnabled
        {
            get => _manager.PreferenceHandler.IsProxyEnabled;
            set => _manager.PreferenceHandler.IsProxyEnabled = value;
        }

        public string ProxyHost
        {
            get => _manager.PreferenceHandler.ProxyHost;
            private set => _manager.PreferenceHandler.ProxyHost = value;
        }

        public string ProxyPort
        {
            // The port is stored as an int, so the string form is produced on read.
            get => _manager.PreferenceHandler.ProxyPort.ToString();
            // int.Parse throws FormatException on non-numeric text and OverflowException on values
            // outside int range.
            private set => _manager.PreferenceHandler.ProxyPort = int.Parse(value);
        }

        public bool IsForceFirstLaunch
        {
            get => _manager.PreferenceHandler.IsForceFirstLaunch;
            set => _manager.PreferenceHandler.IsForceFirstLaunch = value;
        }

        internal StartupSetupController(DataManager dataManager)
        {
            _manager = dataManager;
        }

        public void ApplyProxy(string host, string port)
        {
            // A null or empty host returns before anything is stored or replaced, leaving any
            // existing proxy active.
            if (string.IsNullOrEmpty(host)) return;
            
            // The host is stored before the port is parsed, so a non-numeric port throws after the
            // new host is already saved.
            ProxyHost = host;
            ProxyPort = port;
            int portValue = int.Parse(port);
            
            _manager.ApiHandler.Proxy = new WebProxy(host, portValue);
        }

        public void RemoveProxy()
        {
            // Only the live proxy is cleared; IsProxyEnabled, ProxyHost and ProxyPort are left as
            // stored.
            _manager.ApiHandler.Proxy = null;
        }
    }
}
