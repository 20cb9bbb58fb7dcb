/*
 * Manages locally stored notifications: it reads them with optional collapsing of repeats, saves
 * app-created ones while skipping an immediate repeat, and deletes them. It also pulls push
 * notifications from the API into the local store. SyncNotifications turns each server record's
 * Android or iOS JSON payload into a Notification, maps listing and saved search targets, and
 * records the sync time for the next non-forced sync. All storage goes through the data manager's
 * NotificationData, and constructing the controller in developer mode seeds a test notification
 * when the store is empty.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Torbero.Domain.Models.Mobile;
using TORBERO.Mobile.Shared.Controllers;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Models;
using Newtonsoft.Json;

namespace TORBERO.Mobile.Shared.Controllers
{
    public class NotificationController : INotificationController, ILogger
    {
        /// <summary>
        /// This is the only dependency, and every member reads handlers from it at call time.
        /// </summary>
        DataManager _dataManager;

        public bool IsDarkMode => _dataManager.PreferenceHandler.IsDarkMode;

        public IDictionary<string, string> LogProperties
        {
            get
            {
                var properties = new Dictionary<string, string>();
                // Both a token and a loaded profile are required before the user id is logged;
                // otherwise the dictionary is empty.
                if(_dataManager.PropertyTrackerHandler?.Token != null && _dataManager.PropertyTrackerHandler.Profile != null)
                {
                    properties.Add("User Id", _dataManager.PropertyTrackerHandler.Profile.RosterAccountId.ToString());
                }
                return properties;
            }
        }

        internal NotificationController(DataManager dataManager) {
            _dataManager = dataManager;
            // InitAsync is async void, so the constructor returns before the seeding check
            // finishes, and any exception from it is not observed here.
            InitAsync();
        }

        private async void InitAsync()
        {
            if(_dataManager.PreferenceHandler.IsDeveloperMode)
            {
                var notifications = await _dataManager.NotificationData.GetNotificationAsync();
                //add test notification if none exist
                if(notifications.Count == 0)
                {
                    await SaveNotification("Dev Test", "This is a test notification with listing Id", 
                        "https://assets.realtycontent.example/photos/wanwmls/179/893/1798939.jpg", 
                        Notification.ItemType.Listing, 2066938);
                }
            }
        }

        public Task<int> DeleteNotification(Notification notification)
        {
            return _dataManager.NotificationData.DeleteNotificationAsync(notification);
        }

        
        /// <summary>
        /// A null result from storage is passed through as null. With filtering on, an entry is
        /// dropped when its body and calendar day (year, month and day of DateReceived) match the
        /// last kept entry; only neighbours are compared. Example: bodies A, A, B, A all on one day
        /// give A, B, A.
        /// </summary>
        public async Task<List<Notification>> GetNotifications(bool filterDuplicates = true)
        {
            var notifications = await _dataManager.NotificationData.GetNotificationAsync();
            if(notifications == null)
            {
                return null;
            }
            if(filterDuplicates == false)
            {
                return notifications;
            }
            var filterList = new List<Notification>();
            for(var p = 0; p < notifications.Count; p++)
            {
                var current = notifications[p];
                if(p == 0)
                {
                    filterList.Add(current);
                } else
                {
                    var lastAdded = filterList[filterList.Count - 1];
                    if(current.Body != lastAdded.Body ||
                        current.DateReceived.Year != lastAdded.DateReceived.Year || 
                        current.DateReceived.Month != lastAdded.DateReceived.Month || 
                        current.DateReceived.Day != lastAdded.DateReceived.Day)
                    {
                        filterList.Add(current);
                    }
                }
            }
            return filterList;
            
        }

        public Task<int> SaveNotification(Notification notification)
        {
            return _dataManager.NotificationData.SaveNotificationAsync(notification);
        }

        /// <summary>
        /// Saves notification on noteifcation Handler
        /// </summary>
        /// <returns>The Id of the saved notification, returns 0 if saving failed</returns>
        public async Task<int> SaveNotification(string title, string body, string thumbnailUrl = null, Notification.ItemType targetType = Notification.ItemType.None, int targetId = 0)
        {
            // Suppresses an immediate repeat: if the most recently added notification has the same
            // title and body, nothing is saved and 0 is returned, whatever the thumbnail or
            // target.
            var recentNotification = _dataManager?.NotificationData?.RecentNotificationAdded;
            if(recentNotification != null &&
                recentNotification.Title == title &&
                recentNotification.Body == body)
            {
                return 0;
            }
            // PropertyTrackerID stays null when no profile is loaded, and DateReceived uses local
            // time.
            var notification = new Notification
            {
                Title = title,
                Body = body,
                ThumbnailUrl = thumbnailUrl,
                TargetType = targetType,
                TargetId = targetId,
                DateReceived = DateTime.Now,
                PropertyTrackerID = _dataManager?.PropertyTrackerHandler?.Profile?.RosterAccountId
            };
            return await _dataManager.NotificationData.SaveNotificationAsync(notification);
        }

        /// <summary>
        /// Get notifications, needs the Auth token. Deserializable properties: "title", "body", "thumbnailUrl", "listingId", "savedSearchId", "listingIds"
        /// </summary>
        /// <returns>Count of notifications</returns>
        public async Task<int> SyncNotifications(bool isForceSync = false)
        {
            // Without a token, nothing is requested and 0 is returned, leaving LastSyncDate
            // untouched.
            var token = _dataManager?.PropertyTrackerHandler?.Token;
            if(token == null)
            {
                return 0;
            }
            IEnumerable<MobileNotification> notifications;
            // A forced sync requests without a date; otherwise the stored last sync date is passed
            // along with the token.
            if (isForceSync)
            {
                notifications = await _dataManager.ApiHandler.GetNotifications(token.AccessToken);
            }
            else
            {
                var lastSync = _dataManager.PreferenceHandler.LastSyncDate;
                notifications = await _dataManager.ApiHandler.GetNotifications(token.AccessToken, lastSync);
            }
            if (notifications == null)
            {
                return 0;
            }
            int count = 0;
            // Each server record is handled on its own inside a try, so one bad payload does not
            // stop the rest.
            foreach(var notification in notifications)
            {
                try
                {
                    // The server's id becomes the local ID, and the server's CreatedUtc and
                    // ConsumerId fill the date and owner.
                    var newNotification = new Notification()
                    {
                        ID = notification.Id,
                        DateReceived = notification.CreatedUtc,
                        PropertyTrackerID = notification.ConsumerId,
                    };
                    DeserializableNotification notificationData = null;
                    // The Android payload is tried first. The iOS payload is used when the Android
                    // one is missing or has no data dictionary, and the notification is skipped
                    // without counting if neither yields data.
                    if(notification.AndroidNotificationMessage != null)
                    {
                        notificationData = JsonConvert.DeserializeObject<DeserializableNotification>(notification.AndroidNotificationMessage);
                    }
                    if(notificationData == null || notificationData.data == null)
                    {
                        if (notification.IosNotificationMessager != null)
                        {
                            notificationData = JsonConvert.DeserializeObject<DeserializableNotification>(notification.IosNotificationMessager);
                        }
                    }

                    if(notificationData == null || notificationData.data == null)
                    {
                        Console.WriteLine($"Issue deserializing data for notification: {notification.Id}");
                        continue;
                    }

                    // Title comes from data["title"], else the notification block. Body comes from
                    // data["body"], else notification.body, else the iOS aps alert.
                    if (notificationData.data.ContainsKey("title"))
                    {
                        newNotification.Title = notificationData.data["title"];
                    } else
                    {
                        newNotification.Title = notificationData.notification?.title;
                    }
                    if (notificationData.data.ContainsKey("body")) 
                    {
                        newNotification.Body = notificationData.data["body"];
                    } else
                    {
                        if (notificationData.notification?.body != null)
                        {
                            newNotification.Body = notificationData.notification?.body;
                        }
                        else
                        {
                            newNotification.Body = notificationData.aps?.alert;
                        }
                    }
                    if (notificationData.data.ContainsKey("thumbnailUrl"))
                    {
                        newNotification.ThumbnailUrl = notificationData.data["thumbnailUrl"];
                    }
                    if(notificationData.data.ContainsKey("listingId"))
                    {
                        var listingId = notificationData.data["listingId"];
                        // A non-numeric listingId leaves result at 0, so TargetId becomes 0 while
                        // the type is still Listing.
                        int.TryParse(listingId, out var result);
                        newNotification.TargetId = result;
                        newNotification.TargetType = Notification.ItemType.Listing;
                    }
                    // Runs after the listingId step, so the listing id already in TargetId (or 0)
                    // is kept as a one-element JSON array before TargetId is replaced. Example:
                    // listingId "42" and savedSearchId "7" give SubTargetIds "[42]", TargetId 7
                    // and type SavedSearch. A listingIds entry, checked next, then overwrites
                    // SubTargetIds with its raw string.
                    if(notificationData.data.ContainsKey("savedSearchId"))
                    {
                        var savedSearchId = notificationData.data["savedSearchId"];
                        var serialized = JsonConvert.SerializeObject(new[] { newNotification.TargetId });
                        newNotification.SubTargetIds = serialized;
                        int.TryParse(savedSearchId, out var result);
                        newNotification.TargetId = result;
                        newNotification.TargetType = Notification.ItemType.SavedSearch;
                    }
                    if(notificationData.data.ContainsKey("listingIds"))
                    {
                        var listingIds = notificationData.data["listingIds"];
                        newNotification.SubTargetIds = listingIds;
                    }

                    // count only grows after a successful save; a failure anywhere in this item is
                    // logged and the loop moves on.
                    await _dataManager.NotificationData.SaveNotificationAsync(newNotification);
                    count++;
                }
                catch(Exception e)
                {
                    Console.WriteLine($"Issue processing notification: {notification.Id}");
                    Console.WriteLine(e);
                }
            }

            //delete old temp notifications
            await _dataManager.NotificationData.DeleteTempNotificationsAsync(); 
            // Stamped with local time after the loop even when some items failed, so the next
            // non-forced sync passes this time.
            _dataManager.PreferenceHandler.LastSyncDate = DateTime.Now;
            return count;
            
        }

        /// <summary>
        /// Saves notification on noteifcation Handler
        /// </summary>
        /// <returns>The Id of the saved notification, returns 0 if saving failed </returns>
        public async Task<int> SaveNotification(string title, string body, string thumbnailUrl = null, Notification.ItemType targetType = Notification.ItemType.None, int targetId = 0, int[] subTargetIds = null)
        {
            // Same repeat check as the other overload: a matching title and body on the most
            // recent notification returns 0 without saving.
            var recentNotification = _dataManager.NotificationData.RecentNotificationAdded;
            if(recentNotification != null && 
                recentNotification.Title == title && 
                recentNotification.Body == body)
            {
                //Don't save this notification
                return 0;
            }
            // subTargetIds is stored as a JSON array string; a null array serializes to the text
            // "null" rather than a null value.
            var ids = JsonConvert.SerializeObject(subTargetIds);
            var notification = new Notification
            {
                Title = title,
                Body = body,
                ThumbnailUrl = thumbnailUrl,
                TargetType = targetType,
                TargetId = targetId,
                SubTargetIds = ids,
                DateReceived = DateTime.Now,
                PropertyTrackerID = _dataManager?.PropertyTrackerHandler?.Profile?.RosterAccountId
            };
            return await _dataManager.NotificationData.SaveNotificationAsync(notification);
        }

        /// <summary>
        /// Clears every stored notification; MainController.Logout awaits this.
        /// </summary>
        public Task<int> DeleteAllNotification()
        {
            return _dataManager.NotificationData.DeleteAllNotificationsAsync();
        }
    }
}
