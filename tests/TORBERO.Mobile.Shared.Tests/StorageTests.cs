/*
 * Checks what is kept on the device and read back later. Criteria saved through one controller are
 * read back by new preference handlers. The first-run flag reads true only once, across controller
 * instances. The notification store updates synced rows by ID and keeps unsynced local rows apart
 * so they can be deleted on their own. New instances are made after each write, so every assert
 * reads stored state rather than memory held by the writer. The notification tests share one
 * store, so each begins by clearing it.
 */
using TORBERO.Mobile.Shared.Controllers;
using TORBERO.Mobile.Shared.Data;
using TORBERO.Mobile.Shared.Handlers;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Models;
using TORBERO.Mobile.Shared.Resources;
using Xunit;

namespace TORBERO.Mobile.Shared.Tests;

/// <summary>
/// What the library keeps on the device: preferences, and the notification history in SQLite.
/// </summary>
public class StorageTests
{
    [Fact]
    public void Preferences_and_search_criteria_survive_a_restart()
    {
        // Criteria are written through the controller but read through a new PreferenceHandler, so
        // the check passes only if SaveCriteria stored them.
        var criteria = new CriteriaController(new DataManager(EnvironmentType.Test));
        criteria.Criteria.MinPrice = 250000;
        // PropertyTypes is a flags value, and both combined bits must come back intact.
        criteria.Criteria.PropertyTypes = PropertyTypes.SingleFamilyHome | PropertyTypes.Land;
        criteria.SaveCriteria();

        var reread = new PreferenceHandler();
        Assert.Equal(250000, reread.Criteria.MinPrice);
        Assert.Equal(PropertyTypes.SingleFamilyHome | PropertyTypes.Land, reread.Criteria.PropertyTypes);

        // Kirkland is pushed last, so it is on top; the expected order Kirkland then Redmond shows
        // that storage keeps the stack top first.
        var recent = new Stack<Suggestion>();
        recent.Push(new Suggestion { Caption = "Redmond" });
        recent.Push(new Suggestion { Caption = "Kirkland" });
        // The stack is written and read through two separate handlers, so its order must survive
        // being stored.
        new PreferenceHandler().RecentSuggestions = recent;
        Assert.Equal(new[] { "Kirkland", "Redmond" }, new PreferenceHandler().RecentSuggestions.Select(s => s.Caption));
    }

    [Fact]
    public void First_run_is_reported_once()
    {
        // Reading IsFirstRun uses it up. The first read is true and the second false, even on the
        // same instance, and a new controller also sees false.
        var splash = ControllerFactory.Instance.CreateSplashController(EnvironmentType.Test);
        Assert.True(splash.IsFirstRun);
        Assert.False(splash.IsFirstRun);
        Assert.False(ControllerFactory.Instance.CreateSplashController(EnvironmentType.Test).IsFirstRun);
    }

    /// <summary>
    /// Builds a notification as a server would deliver it, with an ID. The day of the month equals
    /// the ID, so a higher ID is also a later day.
    /// </summary>
    private static Notification Synced(int id, string title) =>
        new Notification { ID = id, Title = title, Body = title, DateReceived = new DateTime(2024, 1, id) };

    [Fact]
    public async Task Notification_history_keeps_local_rows_first_and_synced_rows_by_server_id()
    {
        var store = new NotificationDatabase();
        // The store is shared across tests, so it is emptied first to make the counts and order
        // below exact.
        await store.DeleteAllNotificationsAsync();

        Assert.Equal(1, await store.SaveNotificationAsync(Synced(7, "older")));
        Assert.Equal(1, await store.SaveNotificationAsync(Synced(9, "newer")));
        // A forced sync delivers id 7 again: the row is updated, not repeated.
        Assert.Equal(1, await store.SaveNotificationAsync(Synced(7, "older, edited")));
        // A row with no ID is a local, unsynced notification; its DateReceived is the oldest, yet
        // it is listed first.
        Assert.Equal(1, await store.SaveNotificationAsync(new Notification { Title = "local", DateReceived = new DateTime(2023, 1, 1) }));

        // A second NotificationDatabase instance sees the same rows, so they live in the database
        // and not in the instance.
        var all = await new NotificationDatabase().GetNotificationAsync();
        // Local rows come first, then synced rows with ID 9 ahead of 7.
        Assert.Equal(new[] { "local", "newer", "older, edited" }, all.Select(n => n.Title));
        Assert.Equal("newer", (await store.GetNotificationAsync(9)).Title);

        // After a sync the local rows go; the synced ones stay.
        Assert.Equal(1, await store.DeleteTempNotificationsAsync());
        // Only the synced rows remain, still ordered 9 then 7.
        Assert.Equal(new[] { 9, 7 }, (await store.GetNotificationAsync()).Select(n => n.ID));
        // Deletion matches on ID: a notification with an empty title still removes row 9.
        Assert.Equal(1, await store.DeleteNotificationAsync(Synced(9, "")));
        // Only row 7 is left, so clearing the store reports one row.
        Assert.Equal(1, await store.DeleteAllNotificationsAsync());
    }

    [Fact]
    public async Task A_pushed_notification_is_saved_once_with_its_targets()
    {
        // Clears rows left by other tests so that Assert.Single below sees only this push.
        await new NotificationDatabase().DeleteAllNotificationsAsync();
        ISplashController splash = ControllerFactory.Instance.CreateSplashController(EnvironmentType.Test);

        // The last argument is stored as the text "[5]" in SubTargetIds, as the check below shows.
        Assert.Equal(1, await splash.SaveNotification("Price drop", "12 Main St", null, Notification.ItemType.SavedSearch, 9, new[] { 5 }));
        // The same title and body again is taken as a repeat of the last one.
        Assert.Equal(0, await splash.SaveNotification("Price drop", "12 Main St"));

        // Read through the notification controller instead of the database, so the splash
        // controller's save must show up in the same store.
        var saved = Assert.Single(await ControllerFactory.Instance.CreateNotificationController(EnvironmentType.Test).GetNotifications());
        Assert.Equal((Notification.ItemType.SavedSearch, 9, "[5]"), (saved.TargetType, saved.TargetId, saved.SubTargetIds));
    }
}
