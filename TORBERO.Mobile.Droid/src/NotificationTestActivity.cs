/*
 * A test screen for push notifications. It can post a local notification built from the form
 * fields, or ask the sender controller to request a server push for a listing or a saved search,
 * using the event chosen in the spinner. OnCreate wires up the widgets. OnResume starts the splash
 * initialization when the user is not logged in. UpdateViews shows or hides widgets from three
 * inputs: the loading flag, the login state and the selected target. The Favorites and
 * Saved-search pickers are opened for a result, and OnActivityResult copies the returned ids into
 * the form.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Core.App;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using Bumptech.Glide;
using Bumptech.Glide.Request;
using Bumptech.Glide.Request.Target;
using Torbero.Domain.Models.Mobile;
using Torbero.Domain.Models.RealEstate;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Models;
using TORBERO.Mobile.Shared.Resources;
using System;
using System.Linq;
using System.Threading.Tasks;
using TargetSource = Torbero.Domain.Models.Mobile.TargetSource;

namespace TORBERO.Mobile.Droid
{
    [Activity(Label = "NotificationTestActivity")]
    public class NotificationTestActivity : Activity
    {

        /// <summary>
        /// Every local notification from this screen uses this one id, so each new one replaces the
        /// previous one instead of stacking.
        /// </summary>
        int NOTIFICATION_ID = 1000;
        /// <summary>
        /// The channel registered in CreateNotificationChannel and the builder in
        /// ShowLocalNotification both use this id, so the two must stay equal.
        /// </summary>
        string CHANNEL_ID = "test_notifcation";
        /// <summary>
        /// OnActivityResult uses these request codes to tell which picker replied.
        /// </summary>
        public const int FavoritesRequestCode = 3;
        public const int SavedSearchRequestCode = 5;

        private INotificationSenderController _senderController;
        private ISplashController _splashController;
        /// <summary>
        /// Read by UpdateViews. It stays false while the splash initialization is still pending,
        /// and the loading layout is shown in place of the login controls.
        /// </summary>
        private bool _isLoadingFinished;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Both controllers are created here, before any handler runs, because OnResume reads
            // _senderController straight after OnCreate.
            _senderController = ControllerFactory.Instance.CreateNotificationSenderController(EnvironmentType.Production);
            _splashController = ControllerFactory.Instance.CreateSplashController(EnvironmentType.Production);
            SetContentView(Resource.Layout.activity_notification_test);



            // On API 26 and above, the channel must exist before a notification aimed at
            // CHANNEL_ID can be shown.
            CreateNotificationChannel();

            FindViewById<Button>(Resource.Id.loginButton).Click += LoginButton_Click;
            FindViewById<Button>(Resource.Id.logoutButton).Click += LogoutButton_Click;
            FindViewById<Button>(Resource.Id.buttonFavorites).Click += FavoritesButton_Click;
            FindViewById<Button>(Resource.Id.buttonSavedSearch).Click += SavedSearchButton_Click;

            // The spinner shows the enum member names, and TestButton_Click turns the selected
            // text back into the enum with Enum.Parse. Both sides rely on these exact names.
            var array = Enum.GetValues(typeof(ListingEvent)).Cast<ListingEvent>().Select(e => e.ToString()).ToArray();
            var spinnerAdapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, array);
            spinnerAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            FindViewById<AppCompatSpinner>(Resource.Id.spinnerListingEvents).Adapter = spinnerAdapter;

            View radioButtonBroker = FindViewById(Resource.Id.radioButtonBroker);
            View radioButtonBroadcast = FindViewById(Resource.Id.radioButtonBroadcast);
            // The broker and broadcast targets are hidden, so the user cannot pick them, but
            // TestButton_Click and UpdateViews still have cases for them.
            radioButtonBroker.Visibility = ViewStates.Gone;
            radioButtonBroadcast.Visibility = ViewStates.Gone;


            FindViewById(Resource.Id.buttonTEST).Click += TestButton_Click;
            // Changing the target re-runs UpdateViews so that only the fields for that target are
            // shown.
            FindViewById<RadioGroup>(Resource.Id.radioGroupSendPushMessageTarget).CheckedChange += RadioGroup_CheckedChange;
        }

        protected override void OnResume()
        {
            base.OnResume();
            // When the user is not logged in, the flag is set to false before UpdateViews runs
            // below, so the loading layout shows until LoadTask finishes.
            if (!_senderController.IsLoggedIn)
            {
                _isLoadingFinished = false;
                // The task is started on the thread pool, so LoadTask begins off the UI thread.
                var task = new Task(LoadTask);
                task.Start();
            }
            else
            {
                _isLoadingFinished = true;
            }
            UpdateViews();
        }

        private async void LoadTask()
        {
            // The code after this await may resume on a thread-pool thread, so the view refresh is
            // sent to the UI thread with RunOnUiThread.
            await _splashController.Initialization;
            _isLoadingFinished = true;
            RunOnUiThread(() => UpdateViews());
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // Only OK results are used. A cancelled picker leaves the form fields as they were.
            if (requestCode == FavoritesRequestCode && resultCode == Result.Ok)
            {
                // If the extra is missing, the id is 0. The field then shows "0", and
                // FillListingInfo returns without a lookup.
                var listingId = data.GetIntExtra("Listing Id", 0);
                FindViewById<EditText>(Resource.Id.editTextMLS_Number).Text = listingId.ToString();
                FillListingInfo(listingId);
            }
            else if (requestCode == SavedSearchRequestCode && resultCode == Result.Ok)
            {
                var savedSearchId = data.GetIntExtra("Saved search Id", 0);
                FindViewById<EditText>(Resource.Id.editTextSavedSearchId).Text = savedSearchId.ToString();
            }
        }

        /// <summary>
        /// Fetches the listing and puts its main photo URL into the thumbnail field, so a later
        /// local notification uses that picture.
        /// </summary>
        private async void FillListingInfo(int listingId)
        {
            // 0 means no listing was returned, so no request is made.
            if (listingId == 0)
            {
                return;
            }
            var listing = await _senderController.GetListingDetails(listingId);
            FindViewById<EditText>(Resource.Id.editTextThumbnail).Text = listing.MainPhotoUrl;
        }



        private void CreateNotificationChannel()
        {
            // Notification channels exist only from Android O (API 26). Older versions post
            // without one.
            if (Android.OS.Build.VERSION.SdkInt < BuildVersionCodes.O)
            {
                return;
            }

            var name = "Test Notifications";
            var description = "The count from NotificationTestActivity";
            var channel = new NotificationChannel(CHANNEL_ID, name, NotificationImportance.Default) { Description = description };

            var notificationManager = (NotificationManager)GetSystemService(Context.NotificationService);
            notificationManager.CreateNotificationChannel(channel);
        }

        private void LoginButton_Click(object sender, EventArgs e)
        {
            // Login happens in PropertyTrackerActivity. When the user comes back, OnResume checks
            // IsLoggedIn again and refreshes the views.
            Intent intent = new Intent(this, typeof(PropertyTrackerActivity));
            StartActivity(intent);
        }

        void LogoutButton_Click(object sender, EventArgs e)
        {
            // After logout, IsLoggedIn is false, so UpdateViews hides the send section and shows
            // the login button.
            _senderController.Logout();
            UpdateViews();
        }

        void FavoritesButton_Click(object sender, EventArgs e)
        {
            Intent intent = new Intent(this, typeof(FavoriteListingsActivity));
            // The extra is set on the picker intent, and its reply arrives in OnActivityResult
            // under FavoritesRequestCode.
            intent.PutExtra("Should return result", true);
            StartActivityForResult(intent, FavoritesRequestCode);
        }
        void SavedSearchButton_Click(object sender, EventArgs e)
        {
            Intent intent = new Intent(this, typeof(SavedSearchesActivity));
            intent.PutExtra("Should return result", true);
            StartActivityForResult(intent, SavedSearchRequestCode);
        }

        async void TestButton_Click(object sender, EventArgs e)
        {
            var title = FindViewById<EditText>(Resource.Id.editTextNotificationTitle).Text;
            var message = FindViewById<EditText>(Resource.Id.editTextMessage).Text;
            var thumbnailUrl = FindViewById<EditText>(Resource.Id.editTextThumbnail).Text;
            var mlsString = FindViewById<EditText>(Resource.Id.editTextMLS_Number).Text; ;
            var _savedSearchId = FindViewById<EditText>(Resource.Id.editTextSavedSearchId).Text;

            // This bundle becomes the extras of the intent that opens LaunchActivity when the
            // local notification is tapped.
            var data = new Bundle();
            data.PutString("title", title);
            data.PutString("body", message);
            data.PutBoolean("skipDeveloperMode", true);

            // Empty fields are left out, so the key is absent rather than holding an empty string.
            if (!string.IsNullOrEmpty(mlsString))
            {
                data.PutString("listingId", mlsString);
            }

            if (!string.IsNullOrEmpty(_savedSearchId))
            {
                data.PutString("savedSearchId", _savedSearchId);
            }

            if (!string.IsNullOrEmpty(thumbnailUrl))
            {
                data.PutString("thumbnailUrl", thumbnailUrl);
            }

            // The id is -1 when no radio button is checked, and that case falls to the default
            // branch.
            var id = FindViewById<RadioGroup>(Resource.Id.radioGroupSendPushMessageTarget).CheckedRadioButtonId;
            switch (id)
            {
                case Resource.Id.radioButtonLocal:
                    // test alert
                    ShowLocalNotification(title, message, thumbnailUrl, data);
                    // ShowLocalNotification is async void and is not awaited, so this toast can
                    // appear before the thumbnail download finishes.
                    Toast.MakeText(this, "Local push notification sent", ToastLength.Long).Show();
                    break;
                case Resource.Id.radioButtonBroadcast:
                case Resource.Id.radioButtonBroker:
                    Toast.MakeText(this, "Not available yet", ToastLength.Long).Show();
                    break;
                case Resource.Id.radioButtonListing:
                    try
                    {

                        // A value that fails to parse leaves 0. For example, "abc" or an empty
                        // field sends mls = 0 to the request.
                        int.TryParse(mlsString, out int mls);
                        int.TryParse(_savedSearchId, out int sid);
                        // The selected spinner text is turned back into a ListingEvent. Any
                        // exception from this parse or from the request is caught below and its
                        // full text is shown in a toast.
                        var selectedListingEvent = Enum.Parse<ListingEvent>(FindViewById<AppCompatSpinner>(Resource.Id.spinnerListingEvents).SelectedItem.ToString());
                        // The await resumes on the UI thread's context, so the toast after it runs
                        // on the UI thread.
                        var status = await _senderController.SendPushNotificationRequest(mls, sid, selectedListingEvent, TargetSource.ViaListing);
                        Toast.MakeText(this, status, ToastLength.Long).Show();
                    }
                    catch (Exception ex)
                    {
                        Toast.MakeText(this, ex.ToString(), ToastLength.Long).Show();
                    }
                    break;
                case Resource.Id.radioButtonSavedSearch:
                    try
                    {

                        int.TryParse(mlsString, out int mls);
                        // Same flow as the listing case; only the TargetSource passed to the
                        // request differs.
                        int.TryParse(_savedSearchId, out int sid); ;

                        var selectedListingEvent = Enum.Parse<ListingEvent>(FindViewById<AppCompatSpinner>(Resource.Id.spinnerListingEvents).SelectedItem.ToString());
                        var status = await _senderController.SendPushNotificationRequest(mls, sid, selectedListingEvent, TargetSource.ViaSavedSearches);
                        Toast.MakeText(this, status, ToastLength.Long).Show();
                    }
                    catch (Exception ex)
                    {
                        Toast.MakeText(this, ex.ToString(), ToastLength.Long).Show();
                    }
                    break;
                default:
                    // Reached when no target is checked (id -1).
                    Toast.MakeText(this, "Invalid send method", ToastLength.Long).Show();
                    break;
            }
        }

        void RadioGroup_CheckedChange(object sender, RadioGroup.CheckedChangeEventArgs e)
        {
            UpdateViews();
        }

        /// <summary>
        /// Sets visibility in three steps: the loading and login area from _isLoadingFinished, the
        /// send area from IsLoggedIn alone, then the form fields from the selected target.
        /// </summary>
        void UpdateViews()
        {
            View layoutLoading = FindViewById(Resource.Id.LayoutLoading);
            TextView textViewStatus = FindViewById<TextView>(Resource.Id.textViewStatus);
            View buttonLogin = FindViewById(Resource.Id.loginButton);
            View buttonLogout = FindViewById(Resource.Id.logoutButton);
            // While loading, both the login and logout buttons are hidden, so neither can be
            // pressed before initialization completes.
            if (_isLoadingFinished)
            {
                layoutLoading.Visibility = ViewStates.Gone;
                textViewStatus.Visibility = ViewStates.Visible;
                textViewStatus.Text = _senderController.LoginStatus;
                buttonLogin.Visibility = _senderController.IsLoggedIn ? ViewStates.Gone : ViewStates.Visible;
                buttonLogout.Visibility = _senderController.IsLoggedIn ? ViewStates.Visible : ViewStates.Gone;
            }
            else
            {
                layoutLoading.Visibility = ViewStates.Visible;
                textViewStatus.Visibility = ViewStates.Gone;
                buttonLogin.Visibility = ViewStates.Gone;
                buttonLogout.Visibility = ViewStates.Gone;
            }

            View layoutSend = FindViewById(Resource.Id.LayoutSend);
            View buttonFavorites = FindViewById(Resource.Id.buttonFavorites);
            View buttonSavedSearch = FindViewById(Resource.Id.buttonSavedSearch);
            // The send controls depend only on IsLoggedIn and not on the loading flag.
            layoutSend.Visibility = _senderController.IsLoggedIn ? ViewStates.Visible : ViewStates.Gone;
            buttonFavorites.Visibility = _senderController.IsLoggedIn ? ViewStates.Visible : ViewStates.Gone;
            buttonSavedSearch.Visibility = _senderController.IsLoggedIn ? ViewStates.Visible : ViewStates.Gone;

            RadioGroup radioGroup = FindViewById<RadioGroup>(Resource.Id.radioGroupSendPushMessageTarget);
            TextView textViewWarning = FindViewById<TextView>(Resource.Id.textViewWarning);
            EditText editTextBrokerId = FindViewById<EditText>(Resource.Id.editTextBrokerId);
            EditText editTextAgentId = FindViewById<EditText>(Resource.Id.editTextAgentId);
            AppCompatSpinner spinnerListingEvents = FindViewById<AppCompatSpinner>(Resource.Id.spinnerListingEvents);
            EditText editTextNotificationTitle = FindViewById<EditText>(Resource.Id.editTextNotificationTitle);
            EditText editTextMessage = FindViewById<EditText>(Resource.Id.editTextMessage);
            EditText editTextThumbnail = FindViewById<EditText>(Resource.Id.editTextThumbnail);
            EditText editTextMLS_Number = FindViewById<EditText>(Resource.Id.editTextMLS_Number);
            EditText editTextSavedSearchId = FindViewById<EditText>(Resource.Id.editTextSavedSearchId);
            // With no target checked, the default branch leaves each field as it already was.
            switch (radioGroup.CheckedRadioButtonId)
            {
                case Resource.Id.radioButtonLocal:
                    textViewWarning.Visibility = ViewStates.Gone;
                    editTextBrokerId.Visibility = ViewStates.Gone;
                    editTextAgentId.Visibility = ViewStates.Gone;
                    spinnerListingEvents.Visibility = ViewStates.Gone;
                    editTextNotificationTitle.Visibility = ViewStates.Visible;
                    editTextMessage.Visibility = ViewStates.Visible;
                    editTextThumbnail.Visibility = ViewStates.Visible;
                    editTextMLS_Number.Visibility = ViewStates.Visible;
                    editTextSavedSearchId.Visibility = ViewStates.Visible;
                    break;
                case Resource.Id.radioButtonBroadcast:
                case Resource.Id.radioButtonBroker:
                    textViewWarning.Visibility = ViewStates.Visible;
                    editTextBrokerId.Visibility = ViewStates.Visible;
                    editTextAgentId.Visibility = ViewStates.Gone;
                    spinnerListingEvents.Visibility = ViewStates.Gone;
                    editTextNotificationTitle.Visibility = ViewStates.Visible;
                    editTextMessage.Visibility = ViewStates.Visible;
                    editTextThumbnail.Visibility = ViewStates.Visible;
                    editTextMLS_Number.Visibility = ViewStates.Visible;
                    editTextSavedSearchId.Visibility = ViewStates.Visible;
                    break;
                // Server pushes show only the event spinner and the MLS field. The saved-search id
                // field is hidden here, but TestButton_Click still reads its current text.
                case Resource.Id.radioButtonListing:
                case Resource.Id.radioButtonSavedSearch:
                    textViewWarning.Visibility = ViewStates.Gone;
                    editTextBrokerId.Visibility = ViewStates.Gone;
                    editTextAgentId.Visibility = ViewStates.Gone;
                    spinnerListingEvents.Visibility = ViewStates.Visible;
                    editTextNotificationTitle.Visibility = ViewStates.Gone;
                    editTextMessage.Visibility = ViewStates.Gone;
                    editTextThumbnail.Visibility = ViewStates.Gone;
                    editTextMLS_Number.Visibility = ViewStates.Visible;
                    editTextSavedSearchId.Visibility = ViewStates.Gone;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Send local push notification
        /// </summary>
        /// <param name="contentTitle">e.g. Robert</param>
        /// <param name="contentText">e.g Your property was updated</param>
        public async void ShowLocalNotification(string contentTitle, string contentText, string thumbnailUrl = null, Bundle data = null)
        {
            // Tapping the notification opens LaunchActivity, carrying the form data as extras.
            var intent = new Intent(this, typeof(LaunchActivity));
            if (data != null)
            {
                intent.PutExtras(data);
            }

            IFutureTarget futureTarget;
            // TaskStackBuilder builds a back stack for the intent, so Back from the opened screen
            // goes up that stack.
            var stackBuilder = AndroidX.Core.App.TaskStackBuilder.Create(this);
            stackBuilder.AddNextIntent(intent);

            // The request code is 0 with UpdateCurrent, so the extras of a matching pending intent
            // are replaced by the new ones. Android 12 and later require a mutability flag, and
            // Immutable supplies it.
            var pendingIntent = stackBuilder.GetPendingIntent(0, (int)(Android.App.PendingIntentFlags.Immutable | Android.App.PendingIntentFlags.UpdateCurrent));

            // With SetAutoCancel, tapping the notification also dismisses it.
            var builder = new NotificationCompat.Builder(this, CHANNEL_ID)
                .SetAutoCancel(true)
                .SetContentIntent(pendingIntent)
                .SetContentTitle(contentTitle)
                .SetContentText(contentText)
                .SetSmallIcon(Resource.Drawable.icon_home);  //https://developer.android.com/studio/write/image-asset-studio?hl=ru

            if (!string.IsNullOrEmpty(thumbnailUrl))
            {
                // Submit returns a future whose Get blocks, so ProcessTask is run through Task.Run
                // to keep the UI thread free while the image downloads.
                futureTarget = Glide.With(this)
                    .AsBitmap()
                    .Load(thumbnailUrl)
                    .Submit();

                //https://stackoverflow.com/questions/9237151/android-how-can-i-wrap-a-long-running-method-in-an-asynctask
                var bitmap = await Task.Run(() => ProcessTask(futureTarget));

                // A null big large icon hides the large icon when the notification is expanded.
                // The collapsed view still shows the bitmap through SetLargeIcon.
                Icon largeIcon = null;
                var bigPictureStyle = new NotificationCompat.BigPictureStyle()
                    .BigPicture(bitmap)
                    .BigLargeIcon(largeIcon);

                builder.SetStyle(bigPictureStyle);

                builder.SetLargeIcon(bitmap);
                // Releases Glide's hold on the loaded image once the bitmap has been handed to the
                // builder.
                Glide.With(this).Clear(futureTarget);
            }
            var notification = builder.Build();

            // Posting with the fixed NOTIFICATION_ID replaces any earlier test notification.
            NotificationManagerCompat.From(this).Notify(NOTIFICATION_ID, notification);


        }



        private Bitmap ProcessTask(IFutureTarget futureTarget)
        {
            try
            {
                // Blocks until Glide finishes loading. If loading fails, the exception is
                // swallowed and null is returned, so the await in ShowLocalNotification gets null
                // instead of a thrown error.
                return (Bitmap)futureTarget.Get();
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
