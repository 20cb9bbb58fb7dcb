/*
 * Contract behind StartupSetupController: startup screen, API URL override, first-launch forcing
 * and proxy settings.
 */
using TORBERO.Mobile.Shared.Resources;

namespace TORBERO.Mobile.Shared.Interfaces
{
    public interface IStartupSetupController
    {
        bool IsDarkMode { get; }
        
        bool IsProxyEnabled { get; set; }
        
        bool IsForceFirstLaunch { get; set; }
        
        string CurrentApiUrl { get; }
        
        string CustomApiUrl { get; set; }
        
        /// <summary>
        /// Read-only in the contract; ApplyProxy is the only way through it to change the host and
        /// port.
        /// </summary>
        string ProxyHost { get; }
        
        /// <summary>
        /// Exposed as a string, although it is stored as an int.
        /// </summary>
        string ProxyPort { get; }
        
        EnvironmentType EnvironmentSelected { get; }
        
        ScreenType ScreenSelected { get; set; }
        
        void ApplyProxy(string host, string port);
        
        void RemoveProxy();
    }
}
