/*
 * Receives Firebase Cloud Messaging pushes and token updates. Each incoming message is handed to a
 * notification controller for saving to history, without waiting for it to finish, and is then
 * shown as a system notification whose tap opens LaunchActivity with every data entry copied into
 * the intent extras. Each new non-empty token is logged together with a device id and sent through
 * a splash controller. The device id is computed lazily and cached per service instance.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using AndroidX.Core.App;
using Firebase.Messaging;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Resources;
using System.Collections.Generic;
using System;
using TORBERO.Mobile.Shared.Tools;

namespace TORBERO.Mobile.Droid
{
    /// <summary>
    /// Exported with the messaging event filter so the Firebase library can deliver messages and
    /// token callbacks to this service.
    /// </summary>
    [Service(Exported = true)]
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    public class MyFirebaseMessagingService : FirebaseMessagingService
    {
        // When this data key is present the notification is saved as a listing notification, and
        // its value has to parse as an int.
        const string KeyPushNotificationListingId = "listingId";
        const string KeyThumbnailUrl = "thumbnailUrl";
        const string KeyTitle = "title";
        const string KeyBody = "body";
        const string TAG = "MyFirebaseMsgService";

        private string id = string.Empty;
        // Uses the hardware serial unless it is blank, "unknown" or "0", and otherwise reads the
        // secure Android ID. If that lookup throws, the failure is logged and the serial value is
        // kept. Only a non-blank result is cached, so a blank one is looked up again on the next
        // read.
        public string Id
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(id))
                {
                    return id;
                }

                id = Build.Serial;

                if (string.IsNullOrWhiteSpace(id) || id == "unknown" || id == "0")
                {
                    try
                    {
                        var context = global::Android.App.Application.Context;
                        id = global::Android.Provider.Settings.Secure.GetString(context.ContentResolver, global::Android.Provider.Settings.Secure.AndroidId);
                    }
                    catch (Exception ex)
                    {
                        global::Android.Util.Log.Warn("DeviceInfo", "Unable to get id: " + ex.ToString());
                    }
                }

                return id;
            }
        }

        // Title and body are null for data-only messages, and both saving and display still run
        // with those nulls.
        public override void OnMessageReceived(RemoteMessage message)
        {
            Log.Debug(TAG, "From: " + message.From);
            var title = message?.GetNotification()?.Title;
            var body = message?.GetNotification()?.Body;
            Log.Debug(TAG, "Notification Message Body: " + body);
            SaveNotification(title, body, message.Data);
            SendNotification(title, body, message.Data);
        }

        // Each new token is forwarded right away; SendRegistrationToServer skips empty ones.
        public override void OnNewToken(string token)
        {
            base.OnNewToken(token);

            SendRegistrationToServer(token);
        }
        

        // Any failure, including a listing id that is not an integer, is only logged at debug
        // level, and the caller shows the notification regardless.
        private async void SaveNotification(string title, string body, IDictionary<string, string> data)
        {
            try
            {
                var controller = ControllerFactory.Instance.CreateNotificationController(EnvironmentType.Production);

                string thumbnailUrl = null;
                if (data.ContainsKey(KeyThumbnailUrl))
                    thumbnailUrl = data[KeyThumbnailUrl];

                if (data.ContainsKey(KeyPushNotificationListingId))
                {
                    var listingId = int.Parse(data[KeyPushNotificationListingId]);
                    var type = Shared.Models.Notification.ItemType.Listing;
                    await controller.SaveNotification(title, body, thumbnailUrl, type, listingId);
                }
                else
                {
                    await controller.SaveNotification(title, body, thumbnailUrl);
                }
            }
            catch (Exception ex)
            {
                Log.Debug(TAG, ex.ToString());
            }
        }

        // ClearTop plus the copied data extras carry the payload to LaunchActivity. The request
        // code and notification id are fixed, and UpdateCurrent is set, so a new message replaces
        // both the previous notification and its pending intent's extras.
        private void SendNotification(string title, string messageBody, IDictionary<string, string> data)
        {
            var intent = new Intent(this, typeof(LaunchActivity));
            intent.AddFlags(ActivityFlags.ClearTop);
            foreach (string key in data.Keys)
            {
                intent.PutExtra(key, data[key]);
            }
            intent.PutExtra(KeyTitle, title);
            intent.PutExtra(KeyBody, messageBody);

            var pendingIntent = PendingIntent.GetActivity(this, LaunchActivity.NOTIFICATION_ID, intent, PendingIntentFlags.Immutable | PendingIntentFlags.UpdateCurrent);

            var notificationBuilder = new NotificationCompat.Builder(this, LaunchActivity.CHANNEL_ID)
                .SetSmallIcon(Resource.Drawable.ic_notification)
                .SetContentTitle(title)
                .SetContentText(messageBody)
                .SetAutoCancel(true)
                .SetContentIntent(pendingIntent);

            var notificationManager = NotificationManagerCompat.From(this);
            notificationManager.Notify(LaunchActivity.NOTIFICATION_ID, notificationBuilder.Build());
        }

        private void SendRegistrationToServer(string token)
        {
            if (!string.IsNullOrEmpty(token))
            {
                Log.Debug(TAG, "Notification Token:" + token);
                Dictionary<string, string> properties = new Dictionary<string, string>();
                properties.Add("Push Notification Device Token", token);
                properties.Add("Device Id", Id);
                TorberoLogger.Log($"Notification registration occured", properties);

                // A splash controller is created for each token just to send the token with the
                // device id.
                var controller = ControllerFactory.Instance.CreateSplashController(EnvironmentType.Production);
                controller.SendNotificationToken(token, Id);
            };
        }
    }
}
