using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using TORBERO.Mobile.Shared.Models;
using SQLite;
using Microsoft.Maui.Storage;

namespace TORBERO.Mobile.Shared.Data
{
    /// <summary>
    /// This class handles locally stored notifications
    /// </summary>
    public class NotificationDatabase
    {
        #region Fields

        // Two databases - temporary and sync
        private const string DatabaseFilenameTempNotifications = "Notifications.db3";
        /// <summary>
        /// Rows with a nonzero ID go to this file; rows with ID 0 go to the temp file.
        /// </summary>
        private const string DatabaseFilenameSyncNotifications = "SyncNotifications.db3";

        /// <summary>
        /// SharedCache lets both connections share one cache per database file within the process.
        /// </summary>
        private const SQLite.SQLiteOpenFlags Flags =
            // open the database in read/write mode
            SQLite.SQLiteOpenFlags.ReadWrite |
            // create the database if it doesn't exist
            SQLite.SQLiteOpenFlags.Create |
            // enable multi-threaded database access
            SQLite.SQLiteOpenFlags.SharedCache;

        // Temp database contains local notification updates
        private SQLiteAsyncConnection _tempDatabase;

        // Sync database contains notifications synced with the server
        private SQLiteAsyncConnection _syncDatabase;

        #endregion

        /// <summary>
        /// Holds the last notification inserted as new; an update of an existing synced row does
        /// not change it.
        /// </summary>
        public Notification RecentNotificationAdded { get; private set; }

        public NotificationDatabase()
        {
            RecentNotificationAdded = null;
        }

        /// <summary>
        /// Initializes database connections and creates tables if needed
        /// </summary>
        /// <returns>If the initialization was successful</returns>
        private async Task<bool> Init()
        {
            // Both connections must be set before later calls skip setup; a failure between the
            // two creates the temp connection again on the next call.
            if (_tempDatabase != null && _syncDatabase != null)
            {
                return true;
            }

            try
            {
                _tempDatabase = new SQLiteAsyncConnection(Path.Combine(FileSystem.AppDataDirectory, DatabaseFilenameTempNotifications), Flags);
                await _tempDatabase.CreateTableAsync<Notification>();

                _syncDatabase = new SQLiteAsyncConnection(Path.Combine(FileSystem.AppDataDirectory, DatabaseFilenameSyncNotifications), Flags);
                await _syncDatabase.CreateTableAsync<Notification>();

                return true;
            }
            catch (Exception ex)
            {
                // Errors are swallowed so callers see null or 0 instead of an exception.
                Console.WriteLine(ex);
                return false;
            }
        }

        /// <summary>
        /// Gets list of all notifications from both databases
        /// </summary>
        /// <returns>List of all notifications</returns>
        public async Task<List<Notification>> GetNotificationAsync()
        {
            // Null here means initialization failed, which is different from an empty list.
            if (!await Init())
            {
                return null;
            }

            List<Notification> syncNotifications = await _syncDatabase.Table<Notification>().OrderByDescending(x => x.DateReceived).ToListAsync();
            List<Notification> notifications = await _tempDatabase.Table<Notification>().OrderByDescending(x => x.DateReceived).ToListAsync();
            // Each part is newest first on its own, but temp rows come before all sync rows, so
            // the combined list is not globally sorted by date.
            notifications.AddRange(syncNotifications);

            return notifications;
        }

        /// <summary>
        /// Gets recent notification matching the ID from both databases
        /// </summary>
        /// <param name="id">ID of notification to retrieve</param>
        /// <returns>Recent notification entry matching the ID</returns>
        public async Task<Notification> GetNotificationAsync(int id)
        {
            if (!await Init())
            {
                return null;
            }

            // The sync database is checked first, so when both hold the same ID the synced row
            // wins.
            var notification = await _syncDatabase.Table<Notification>().Where(i => i.ID == id).FirstOrDefaultAsync();
            if (notification != null)
            {
                return notification;
            }
            else
            {
                return await _tempDatabase.Table<Notification>().Where(i => i.ID == id).FirstOrDefaultAsync();
            }
        }

        /// <summary>
        /// Saves a notification - it will attempt to update if a duplicate is already in database
        /// </summary>
        /// <param name="notification">Notification to save</param>
        /// <returns>1 for saved, 0 otherwise</returns>
        public async Task<int> SaveNotificationAsync(Notification notification)
        {
            if (!await Init())
            {
                return 0;
            }

            // A zero ID marks a locally made notification that has not been synced and goes to the
            // temp database.
            if (notification.ID != 0)
            {
                // Save to syncDatabase. Check if this notification already exists;
                // Update instead of insert if true
                var num2 = await _syncDatabase.Table<Notification>().Where(i => i.ID == notification.ID).CountAsync();
                // A count above zero means the row exists and is updated, so a repeated sync of
                // the same ID never adds a duplicate.
                if (num2 > 0)
                {
                    return await _syncDatabase.UpdateAsync(notification);
                }
                else
                {
                    RecentNotificationAdded = notification;
                    return await _syncDatabase.InsertOrReplaceAsync(notification);
                }
            }
            else
            {
                // Save notification in temp database; not synced with server
                RecentNotificationAdded = notification;
                // The temp database never checks for duplicates, so saving the same local
                // notification twice stores it twice.
                return await _tempDatabase.InsertAsync(notification);
            }
        }

        /// <summary>
        /// Deletes the notification from both databases
        /// </summary>
        /// <param name="notification">Notification to delete</param>
        /// <returns>Total number of rows deleted. Will be at least 1 if notification deleted.</returns>
        public async Task<int> DeleteNotificationAsync(Notification notification)
        {
            if (!await Init())
            {
                return 0;
            }

            // Deletes from both files by primary key, so the result is 0, 1 or 2 depending on
            // where the key was found.
            var numberOfRowsDeleted = await _syncDatabase.DeleteAsync(notification);
            numberOfRowsDeleted += await _tempDatabase.DeleteAsync(notification);

            return numberOfRowsDeleted;
        }

        /// <summary>
        /// Deletes all notifications from both databases
        /// </summary>
        /// <returns>Total number of rows deleted</returns>
        public async Task<int> DeleteAllNotificationsAsync()
        {
            if (!await Init())
            {
                return 0;
            }

            var numberOfRowsDeleted = await _syncDatabase.DeleteAllAsync<Notification>();
            numberOfRowsDeleted += await _tempDatabase.DeleteAllAsync<Notification>();

            return numberOfRowsDeleted;
        }

        /// <summary>
        /// Deletes notifications from the temporary database
        /// </summary>
        /// <returns>Total number of rows deleted</returns>
        public async Task<int> DeleteTempNotificationsAsync()
        {
            if (!await Init())
            {
                return 0;
            }

            return await _tempDatabase.DeleteAllAsync<Notification>();
        }
    }
}
