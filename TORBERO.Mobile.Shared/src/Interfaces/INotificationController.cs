/*
 * Contract for the local notification list. The save and delete operations return Task<int>, and
 * SyncNotifications does too, with forcing off by default. Duplicates are filtered by default when
 * notifications are listed.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TORBERO.Mobile.Shared.Models;

namespace TORBERO.Mobile.Shared.Interfaces
{
    public interface INotificationController : ILogger
    {
        bool IsDarkMode { get; }
        
        Task<List<Notification>> GetNotifications(bool filterDuplicates = true);

        Task<int> SaveNotification(Notification notification);

        /// <summary>
        /// Convenience overload that builds a notification from its parts; with no target given, it
        /// uses ItemType.None and id 0.
        /// </summary>
        Task<int> SaveNotification(string title, string body, string thumbnailUrl = null,
            Notification.ItemType targetType = Notification.ItemType.None, int targetId = 0);
        
        Task<int> SyncNotifications(bool isForceSync = false);
        
        Task<int> DeleteNotification(Notification notification);
        
        Task<int> DeleteAllNotification();
    }
}
