/*
 * Shows a list of notifications fetched from a notification controller and passes a tapped item to
 * a caller-supplied action. OnCreate obtains the controller, and OnCreateView builds the
 * RecyclerView and its adapter. OnResume then calls LoadNotifications, which shows a spinner,
 * awaits the controller and pushes the result into the adapter already attached to the view.
 * Loading finds that adapter through the view, so it only has an effect after OnCreateView has
 * run.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using TORBERO.Mobile.Droid.Widget;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Models;
using TORBERO.Mobile.Shared.Resources;
using System;
using System.Collections.Generic;
using Torbero.Utility;

namespace TORBERO.Mobile.Droid.Fragments
{
    public class NotificationHistoryFragment : Fragment
    {
        /// <summary>
        /// This callback is subscribed to the adapter's ItemClick only when the view is created, so
        /// it must be assigned before then. A later assignment does not reach an adapter that
        /// already exists.
        /// </summary>
        public Action<Notification> NotificationSelectedAction { get; set; }

        private INotificationController _controller;
        private List<Notification> _notifications;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The controller is created once per fragment instance, for the production
            // environment, and every load goes through it.
            _controller = ControllerFactory.Instance.CreateNotificationController(EnvironmentType.Production);
        }

        public override View? OnCreateView(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState)
        {
            // Inflates a new layout each time the view is created.
            var view = inflater.Inflate(TORBERO.Mobile.Droid.Resource.Layout.notification_history_list, container, false);

            var recyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerview);
            var layoutManager = new LinearLayoutManager(view.Context);
            recyclerView.SetLayoutManager(layoutManager);

            // The adapter starts with whatever _notifications holds at this point;
            // LoadNotifications later replaces that content through SetNotifications.
            var adapter = new NotificationListAdapter(_notifications);     
            adapter.ItemClick += NotificationSelectedAction;
            recyclerView.SetAdapter(adapter);
            return view;
        }

        private void Refresh()
        {
            LoadNotifications(View);
        }

        public override void OnResume()
        {
            base.OnResume();

            // This runs on every resume, so coming back to the screen refetches the list. If no
            // view has been created, View is null and LoadNotifications returns at once.
            LoadNotifications(View);
        }

        /// <summary>
        /// Callers do not await this method; the spinner and the list change only when the fetch
        /// completes.
        /// </summary>
        private async void LoadNotifications(View view)
        {
            if (view == null)
                return;

            var loader = view.FindViewById(Resource.Id.progress_spinner);

            if (loader != null)
            {
                loader.Visibility = ViewStates.Visible;
            }

            var notifications = await _controller.GetNotifications(true);

            // On a null result the method hides the spinner and returns early, leaving the
            // previous list untouched.
            if (notifications == null) //null must have failed
            {
                if (loader != null)
                {
                    loader.Visibility = ViewStates.Gone;
                }
                return;
            }

            //set notifications and update the list
            var recyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerview);
            // Both lookups allow null: if the RecyclerView or its NotificationListAdapter is
            // missing, the list stays as it is but the spinner is still hidden.
            var adapter = recyclerView?.GetAdapter() as NotificationListAdapter;
            adapter?.SetNotifications(notifications);
            adapter?.NotifyDataSetChanged();

            if (loader != null)
            {
                loader.Visibility = ViewStates.Gone;
            }
        }

        private void Retry(object sender, DialogClickEventArgs arg)
        {
            LoadNotifications(View);
        }

        private void GoBack(object sender, DialogClickEventArgs arg)
        {
            var activity = Activity;
            activity?.Finish();
        }     
    }
}
