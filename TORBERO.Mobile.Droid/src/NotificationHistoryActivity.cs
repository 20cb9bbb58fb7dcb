/*
 * Shows the notification history in a fragment and routes a tapped entry: listing notifications
 * open the listing detail screen, and saved search notifications reopen MainActivity with the
 * saved search id and its first listing id as extras. The activity takes its theme from the
 * favorites controller's dark mode flag before inflating its layout, and it sets the fragment's
 * selection callback again on every creation.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using TORBERO.Mobile.Droid.Fragments;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Models;
using Newtonsoft.Json;
using System;
using Notification = TORBERO.Mobile.Shared.Models.Notification;

namespace TORBERO.Mobile.Droid
{
    /// <summary>
    /// Both ParentActivity and the support metadata point Up navigation at MainActivity, covering
    /// older and newer platform versions.
    /// </summary>
    [Activity(Label = "NotificationHistoryActivity", ParentActivity = typeof(MainActivity))]
    [MetaData("android.support.PARENT_ACTIVITY", Value = ".MainActivity")]
    public class NotificationHistoryActivity : AppCompatActivity
    {
        public Action<int, int[]> GoToSavedSearchAction { get; set; }
        public Action<int> GoToListingAction { get; set; }

        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Only the dark mode flag is read from this controller.
            var controller = ControllerFactory.Instance.CreateFavoritesController(Shared.Resources.EnvironmentType.Production);
            int darkModeResourceId = controller.IsDarkMode ? Resource.Style.AppTheme_NoActionBar : Resource.Style.AppTheme_NoActionBar_Light;
            SetTheme(darkModeResourceId);

            SetContentView(Resource.Layout.notification_history);

            // Toolbar
            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar?.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar?.SetDisplayShowTitleEnabled(false);

            var headerTitleText = FindViewById<TextView>(Resource.Id.header_title_text);
            headerTitleText.Text = Resources.GetString(Resource.String.text_recent_notifications); ;

            var headerBackButton = FindViewById(Resource.Id.header_back_icon);
            // The layout's back icon is hidden; Up navigation comes from the toolbar home button
            // enabled above.
            headerBackButton.Visibility = ViewStates.Gone;

            // main fragment
            var notificationHistoryFragment = (NotificationHistoryFragment)SupportFragmentManager.FindFragmentById(Resource.Id.fragmentContainer);
            // A restored fragment is reused, but the callback is still assigned below because a
            // delegate does not survive recreation.
            if (notificationHistoryFragment == null)
            {
                notificationHistoryFragment = new NotificationHistoryFragment();

                SupportFragmentManager.BeginTransaction()
                    .Add(Resource.Id.fragmentContainer, notificationHistoryFragment)
                    .Commit();
            }

            notificationHistoryFragment.NotificationSelectedAction = OnNotificationSelected;  
        }
        
        /// <summary>
        /// Other target types are ignored. For saved searches, SubTargetIds holds a JSON int array:
        /// "[40,41]" opens MainActivity with saved search TargetId focused on listing 40, while a
        /// null result or an empty array does nothing.
        /// </summary>
        private void OnNotificationSelected(Notification notification)
        {
            switch (notification.TargetType)
            {
                case Notification.ItemType.Listing:
                    GoToListingDetail(notification.TargetId);
                    break;
                case Notification.ItemType.SavedSearch:
                    var listingIds = JsonConvert.DeserializeObject<int[]>(notification.SubTargetIds);
                    if (listingIds != null && listingIds.Length > 0)
                        GoToSavedSearch(notification.TargetId, listingIds);
                    break;
            }
        }

        void GoToListingDetail(int listingId)
        {
            var intent = new Intent(this, typeof(ListingDetailActivity));
            intent.PutExtra("Listing Id", listingId);
            StartActivity(intent);
        }

        /// <summary>
        /// MainActivity is single-task, so an existing instance receives this intent through
        /// OnNewIntent and acts on it in OnResume.
        /// </summary>
        void GoToSavedSearch(int savedSearchId, int[] listingIds)
        {
            var intent = new Intent(this, typeof(MainActivity));
            intent.PutExtra(MainActivity.KeySavedSearchId, savedSearchId);
            if (listingIds != null && listingIds.Length > 0)
            {
                intent.PutExtra("Listing Id", listingIds[0]);//going to first listing of search
            }

            StartActivity(intent);
        }
    }
}
