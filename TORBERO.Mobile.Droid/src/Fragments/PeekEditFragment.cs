/*
 * Edits the name, notes and notification settings of one saved search, then saves or deletes it
 * through a saved-searches controller. The host calls LoadSavedSearch once the view exists, which
 * copies the search into the form. SaveButton_Click copies the form back into that same object
 * before sending it. UpdateView shows the frequency section and the phone-number field only while
 * their toggles are on. CloseClicked fires on cancel and after a successful save or delete, and
 * any dialog message in a controller response is shown with its title and text.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using TORBERO.Mobile.Droid;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Resources;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;
using AView = Android.Views.View;
using TORBERO.Mobile.Shared.Models;

namespace TORBERO.Mobile.Droid.Fragments
{
    public class PeekEditFragment : Fragment
    {
        /// <summary>
        /// This event is raised by cancel and by a save or delete whose response succeeded. The
        /// sender and args of the click or dialog button that triggered it are passed on unchanged.
        /// </summary>
        public EventHandler? CloseClicked;
        private ISavedSearchesController? _controller;
        /// <summary>
        /// LoadSavedSearch sets this field. Save and delete do nothing while it is null, and save
        /// edits this object in place.
        /// </summary>
        private CompatSavedSearch? _currentSavedSearch;

        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            _controller = ControllerFactory.Instance.CreateSavedSearchesController(EnvironmentType.Production);
        }

        public override Android.Views.View? OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup? container, Android.OS.Bundle? savedInstanceState)
        {
            var view = inflater.Inflate(TORBERO.Mobile.Droid.Resource.Layout.peek_edit_fragment, container, false);
            view.Click += View_Click;

            var newListingNotificationSwitch = view.FindViewById<Switch>(Resource.Id.newListingEnabledSwitch);
            // Toggling the new-listing switch calls UpdateView again, so the frequency section
            // shows or hides at once.
            newListingNotificationSwitch!.CheckedChange += NewListingNotificationSwitch_CheckedChange;

            var notificationFrequencySpinner = view.FindViewById<Spinner>(Resource.Id.notificationFrequencySpinner);
            // The spinner items come from a string array resource. Save and load map the spinner
            // position directly to the Frequency enum, so the array order must match the enum's
            // numeric values.
            var notificationAdapter = ArrayAdapter.CreateFromResource(Context!, Resource.Array.notificationFrequencyArray, Android.Resource.Layout.SimpleSpinnerDropDownItem);
            notificationAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            notificationFrequencySpinner!.Adapter = notificationAdapter;

            var smsCheckBox = view.FindViewById<CheckBox>(Resource.Id.notification_sms);
            // Toggling the SMS box shows or hides the phone-number field through UpdateView.
            smsCheckBox!.CheckedChange += NotificationSmsCheckBox_CheckedChange;

            var saveButton = view.FindViewById<Button>(Resource.Id.peekSaveButton);
            saveButton!.Click += SaveButton_Click;
            var cancelButton = view.FindViewById<Button>(Resource.Id.peekCancelButton);
            cancelButton!.Click += CancelButton_Click;
            var deleteButton = view.FindViewById<Button>(Resource.Id.peekDeleteButton);
            deleteButton!.Click += DeleteButton_Click;

            return view;
        }

        private void NewListingNotificationSwitch_CheckedChange(object? sender, CompoundButton.CheckedChangeEventArgs e)
        {
            UpdateView(View);
        }

        private void NotificationSmsCheckBox_CheckedChange(object? sender, CompoundButton.CheckedChangeEventArgs e)
        {
            UpdateView(View);
        }

        private async void SaveButton_Click(object? sender, EventArgs e)
        {
            var view = View;
            // View and the current search are captured once. The method returns early if either is
            // missing, for example when the click comes before LoadSavedSearch.
            var currentSavedSearch = _currentSavedSearch;

            if (view == null || currentSavedSearch == null)
                return;

            var nameEdittext = view.FindViewById<EditText>(Resource.Id.savedListingName);
            // Each control value is written into the loaded CompatSavedSearch object itself, so
            // that object holds the edits even if the save then fails.
            currentSavedSearch.Name = nameEdittext!.Text;
            var notesEdittext = view.FindViewById<EditText>(Resource.Id.savedListingNotes);
            currentSavedSearch.Notes = notesEdittext!.Text;
            var newListingNotificationSwitch = view.FindViewById<Switch>(Resource.Id.newListingEnabledSwitch);
            currentSavedSearch.NotificationEnabled = newListingNotificationSwitch!.Checked;
            var notificationFrequencySpinner = view.FindViewById<Spinner>(Resource.Id.notificationFrequencySpinner);
            // The selected position is cast straight to the enum: position 0 becomes Frequency
            // value 0, position 2 becomes value 2, and so on.
            currentSavedSearch.NotificationFrequency = (CompatSavedSearch.Frequency)notificationFrequencySpinner!.SelectedItemPosition;
            var emailCheckBox = view.FindViewById<CheckBox>(Resource.Id.notification_email);
            currentSavedSearch.NotificationEmailEnabled = emailCheckBox!.Checked;
            var smsCheckBox = view.FindViewById<CheckBox>(Resource.Id.notification_sms);
            currentSavedSearch.NotificationSmsEnabled = smsCheckBox!.Checked;
            var marketInsightsSwitch = view.FindViewById<Switch>(Resource.Id.marketInsightsSwitch);
            currentSavedSearch.MarketInsightsEnabled = marketInsightsSwitch!.Checked;

            var response = await _controller!.SaveSearch(_currentSavedSearch!);

            if (response.Succeeded)
            {
                // On success the close event fires first. A dialog message, if the response has
                // one, is still shown afterwards, whether the save succeeded or failed.
                CloseClicked?.Invoke(sender, e);
            }

            var dialogMessage = response.DialogMessage;
            if (dialogMessage == null || Context == null)
                return;

            // The dialog is themed by wrapping Context with the TorberoCommon style.
            var builder = new AlertDialog.Builder(new Android.Views.ContextThemeWrapper(Context, Resource.Style.TorberoCommon));
            builder.SetTitle(dialogMessage.Title);
            builder.SetMessage(dialogMessage.Message);
            builder.Show();
        }

        private void CancelButton_Click(object? sender, EventArgs e)
        {
            CloseClicked?.Invoke(sender, e);
        }

        private void DeleteButton_Click(object? sender, EventArgs e)
        {
            if (_currentSavedSearch == null)
                return;

            // The confirmation text comes from the controller. With no message or no Context, no
            // delete dialog is shown and nothing is deleted.
            var message = _controller!.DeleteConfirmationDialogMessage;

            if (message == null || Context == null)
                return;

            var builder = new AlertDialog.Builder(new Android.Views.ContextThemeWrapper(Context, Resource.Style.TorberoCommon));
            builder.SetTitle(message.Title);
            builder.SetMessage(message.Message);
            // Only the positive button deletes; the negative button closes the dialog and does
            // nothing else.
            builder.SetPositiveButton("Delete", ConfirmDelete);
            builder.SetNegativeButton("Cancel", (o, args) => { return; });
            builder.Show();
        }

        private async void ConfirmDelete(object? sender, DialogClickEventArgs e)
        {
            // This uses whatever search is loaded when the user confirms. DeleteButton_Click
            // checked that it was non-null when it opened the dialog.
            var response = await _controller!.DeleteSearch(_currentSavedSearch!);

            if (response.Succeeded)
            {
                CloseClicked?.Invoke(sender, e);
            }

            var dialogMessage = response.DialogMessage;
            if (dialogMessage == null || Context == null)
                return;

            var builder = new AlertDialog.Builder(new Android.Views.ContextThemeWrapper(Context, Resource.Style.TorberoCommon));
            builder.SetTitle(dialogMessage.Title);
            builder.SetMessage(dialogMessage.Message);
            builder.Show();
        }

        private void View_Click(object? sender, EventArgs e)
        {
         
        }

        /// <summary>
        /// The search is stored before the view check, so save and delete can use it even if no
        /// view exists yet. The form controls are filled only when a view exists, so call this
        /// after OnCreateView to show the values.
        /// </summary>
        public void LoadSavedSearch(CompatSavedSearch savedSearch)
        {
            _currentSavedSearch = savedSearch;

            var view = View;

            if (view == null || savedSearch == null)
                return;

            var savedListingName = view.FindViewById<TextView>(Resource.Id.savedListingName);
            savedListingName!.Text = savedSearch.Name;
            var savedListingNotes = view.FindViewById<TextView>(Resource.Id.savedListingNotes);
            savedListingNotes!.Text = savedSearch.Notes;
            var newListingNotificationSwitch = view.FindViewById<Switch>(Resource.Id.newListingEnabledSwitch);
            newListingNotificationSwitch!.Checked = savedSearch.NotificationEnabled;
            var notificationFrequencySpinner = view.FindViewById<Spinner>(Resource.Id.notificationFrequencySpinner);
            // The enum value, cast to int, selects the spinner position; this is the reverse of
            // the cast in SaveButton_Click.
            notificationFrequencySpinner!.SetSelection((int)savedSearch.NotificationFrequency);
            var notificationEmailCheckbox = view.FindViewById<CheckBox>(Resource.Id.notification_email);
            notificationEmailCheckbox!.Checked = savedSearch.NotificationEmailEnabled;
            var smsCheckBox = view.FindViewById<CheckBox>(Resource.Id.notification_sms);
            smsCheckBox!.Checked = savedSearch.NotificationSmsEnabled;
            var smsEditText = view.FindViewById<EditText>(Resource.Id.notification_sms_number);
            // The phone number shown comes from the controller, not from the saved search.
            smsEditText!.Text = _controller!.UserPhoneNumber;
            var marketInsightsSwitch = view.FindViewById<Switch>(Resource.Id.marketInsightsSwitch);
            marketInsightsSwitch!.Checked = savedSearch.MarketInsightsEnabled;

            // Setting Checked above fires the CheckedChange handlers only when a value actually
            // changes. This final call updates visibility even when nothing changed.
            UpdateView(View);
        }

        /// <summary>
        /// Each dependent section follows its toggle: Visible when checked, Gone when not, so a
        /// hidden section takes no layout space.
        /// </summary>
        private void UpdateView(View? view)
        {
            if (view == null)
                return;

            var newListingNotificationSwitch = view.FindViewById<Switch>(Resource.Id.newListingEnabledSwitch);      
            var isNotificationEnabled = newListingNotificationSwitch!.Checked;
            var notificationSwitchLayout = view.FindViewById(Resource.Id.notification_switch_layout);
            notificationSwitchLayout!.Visibility = isNotificationEnabled ? ViewStates.Visible : ViewStates.Gone;

            var smsCheckBox = view.FindViewById<CheckBox>(Resource.Id.notification_sms);
            var smsEditText = view.FindViewById<EditText>(Resource.Id.notification_sms_number);
            var isSmsEnabled = smsCheckBox!.Checked;
            smsEditText!.Visibility = isSmsEnabled ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
