/*
 * Contract for the settings screen. Display and search toggles, push notifications, developer mode
 * and dark mode can all be set here. Version, API URL and notification token are read-only.
 */
namespace TORBERO.Mobile.Shared.Interfaces
{
    public interface ISettingsController : ILogger
    {
        /// <summary>
        /// Settable here, while the other controllers expose IsDarkMode as read-only.
        /// </summary>
        bool IsDarkMode { get; set; }
        
        bool IsAutoSearchOnPanEnabled { get; set; }
        
        bool IsPushNotificationsEnabled { get; set; }
        
        bool IsDisplayNumberOfListingsEnabled { get; set; }
        
        bool IsSearchOnStartupEnabled { get; set; }
        
        bool IsDeveloperMode { get; set; }
        
        string Version { get; }
        
        string ApiUrl { get; }
        
        string NotificationToken { get; }
    }
}
