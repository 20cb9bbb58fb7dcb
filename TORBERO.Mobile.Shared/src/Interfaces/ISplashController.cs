/*
 * Contract for the splash screen. It exposes Initialization as a Task for startup work to await,
 * plus upgrade, first-run and developer-mode flags. It also handles session setup,
 * notification-token registration and saving notifications.
 */
using System.Threading.Tasks;
using TORBERO.Mobile.Shared.Models;
using TORBERO.Mobile.Shared.Resources;

namespace TORBERO.Mobile.Shared.Interfaces
{
    public interface ISplashController
    {
        bool IsDeveloperMode { get; }
        
        bool IsForceUpgrade { get; }
        
        bool IsFirstRun { get; }
        
        ThemeType Theme { get; set; }
        
        /// <summary>
        /// Callers await this Task to know when startup work has finished.
        /// </summary>
        Task Initialization { get;}
        
        DialogMessage ForceUpgradeMessage { get; }

        void SendNotificationToken(string deviceToken, string deviceId);

        /// <summary>
        /// Unlike INotificationController's overload, this one also accepts subtarget ids, which
        /// default to null.
        /// </summary>
        Task<int> SaveNotification(string title, string body, string thumbnailUrl = null,
            Notification.ItemType targetType = Notification.ItemType.None, int targetId = 0, int[] subtargetIds = null);

        Task<bool> EstablishSession();
    }
}
