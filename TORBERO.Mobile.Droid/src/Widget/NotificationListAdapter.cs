/*
 * Binds notifications to RecyclerView rows, drawing a null entry as a loading row, and raises
 * ItemClick with the tapped notification. Dates are shown in local time, as a time for today and
 * as a date otherwise.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using TORBERO.Mobile.Droid.Tools;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Models;
using TORBERO.Mobile.Shared.Resources;

namespace TORBERO.Mobile.Droid.Widget
{
    public class NotificationListAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// A public delegate field, so assigning it replaces any earlier handler.
        /// </summary>
        public Action<Notification> ItemClick;
        private List<Notification> _notifications;
        private readonly IMapController _controller;

        public NotificationListAdapter(List<Notification> notifications)
        {
            _notifications = notifications;
            _controller = ControllerFactory.Instance.CreateMapController(EnvironmentType.Production);
        }

        /// <summary>
        /// Only swaps the list reference; the rows are redrawn after a RecyclerView notify call.
        /// </summary>
        public void SetNotifications(List<Notification> notifications)
        {
            _notifications = notifications;
        }

        public override int ItemCount
        {
            get
            {
                // A null list counts as zero rows.
                return _notifications != null ? _notifications.Count : 0;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var notification = _notifications[position];
            if (!(holder is NotificationItemHolder h))
            {
                return;
            }

            // Loading rows hide their details and show the spinner, returning before the
            // notification is read.
            if (notification == default)
            {
                h.DetailGroup.Visibility = ViewStates.Invisible;
                h.ProgressBar.Visibility = ViewStates.Visible;
                return;
            }
            h.DateReceivedText.Text = DateReceivedDisplay(notification.DateReceived);
            h.TitleText.Text = notification.Title;
            h.BodyText.Text = notification.Body;

            DrawableManager.LoadPropertyImageUrl(h.PhotoBackground, notification.ThumbnailUrl, false);
            h.DetailGroup.Visibility = ViewStates.Visible;
            h.ProgressBar.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// ToLocalTime treats a value of Unspecified kind as UTC. A notification from today shows
        /// like "3:05 PM", with the AM/PM text taken from the current culture. Older ones show as a
        /// two-digit month, two-digit day and four-digit year, separated by slashes.
        /// </summary>
        private string DateReceivedDisplay(DateTime dateReceived)
        {
            var localDate = dateReceived.ToLocalTime();
            if (localDate.Date == DateTime.Today.Date)
            {
                return localDate.ToString("h:mm tt");
            }

            return localDate.ToString("MM/dd/yyyy");
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return new NotificationItemHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_notification, parent, false), OnClick);
        }
        /// <summary>
        /// The thumbnail view is passed to DrawableManager.ClearImage before the holder is reused
        /// for another position.
        /// </summary>
        public override void OnViewRecycled(Java.Lang.Object holder)
        {
            base.OnViewRecycled(holder);
            if (!(holder is NotificationItemHolder h))
            {
                return;
            }

            DrawableManager.ClearImage(h.PhotoBackground);
        }
        /// <summary>
        /// Taps on loading rows are ignored.
        /// </summary>
        private void OnClick(int position)
        {
            Notification notification = _notifications[position];
            if (notification == null)
            {
                return;
            }

            ItemClick?.Invoke(notification);
        }
    }
}
