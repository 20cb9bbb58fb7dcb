/*
 * Edits one saved search's name, notes, notification options and market-insights flag, then saves
 * or deletes it through the saved-searches controller. The current search is held in
 * _currentSavedSearch. The public LoadSavedSearch may run before or after the view exists, and
 * OnCreateView reapplies it, so the form is filled in either case. Widget changes call UpdateView
 * and UpdateSaveButtonState to toggle dependent sections and the save button. Saving copies the
 * widgets into the model, optionally as a clone with Id 0, and on success reports the Id through
 * SetMapSavedSearch; a confirmed delete calls CloseAction.
 */
using Android.Widget;
using Android.OS;
using System;
using Android.Views;
using AndroidX.Fragment.App;
using TORBERO.Mobile.Shared.Interfaces;
using Google.Android.Material.TextField;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Resources;
using TORBERO.Mobile.Shared.Models;
using Android.App;
using Android.Content;
using Google.Android.Material.FloatingActionButton;
using System.Threading.Tasks;
using Torbero.Utility;

namespace TORBERO.Mobile.Droid.Fragments
{
    public class EditFragment : AndroidX.Fragment.App.Fragment
    {
        /// <summary>
        /// Set by the host and invoked after a delete succeeds.
        /// </summary>
        public Action CloseAction;
        /// <summary>
        /// Set by the host; it receives the Id of the current search after a successful save.
        /// </summary>
        public Action<int> SetMapSavedSearch;
        ISavedSearchesController _controller;
        /// <summary>
        /// Shared by loading, saving, deleting and IsChanged, and replaced by the controller's
        /// returned search after each successful save.
        /// </summary>
        CompatSavedSearch _currentSavedSearch;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            _controller = ControllerFactory.Instance.CreateSavedSearchesController(EnvironmentType.Production);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.edit_fragment, container, false);

            // Giving the root a click handler makes it clickable, so taps on empty parts of the
            // form are consumed here instead of reaching views beneath the fragment.
            view.Click += View_Click; ;

            var nameEdit = view.FindViewById<TextInputEditText>(Resource.Id.NameEdit);
            nameEdit.TextChanged += NameEditText_TextChanged;

            var switchNotifications = view.FindViewById<Android.Widget.Switch>(Resource.Id.NewListingNotificationSwitch);
            switchNotifications.CheckedChange += NewListingNotificationSwitch_CheckedChange;

            var spinner = view.FindViewById<Spinner>(Resource.Id.NotificationFrequencySpinner);
            // The order of the entries matters: on save the selected position is cast straight to
            // CompatSavedSearch.Frequency, and on load the enum value is used as the position.
            var adapter = ArrayAdapter.CreateFromResource(
                    this.Context, Resource.Array.notification_frequency_array, Android.Resource.Layout.SimpleSpinnerItem);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            spinner.Adapter = adapter;

            var notificationSmsCheckBox = view.FindViewById<CheckBox>(Resource.Id.NotificationSmsCheckBox);
            notificationSmsCheckBox.CheckedChange += NotificationSmsCheckBox_CheckedChange;

            view.FindViewById(Resource.Id.SaveButton).Click += SaveFab_Click;

            var addButton = view.FindViewById<Android.Widget.Button>(Resource.Id.AddButton);
            var updateButton = view.FindViewById<Android.Widget.Button>(Resource.Id.UpdateButton);

            var deleteButton = view.FindViewById<Android.Widget.Button>(Resource.Id.DeleteButton);
            deleteButton.Click += DeleteButton_Click;

            // All three buttons start hidden. Saving goes through SaveButton, and the radio group
            // chooses between adding and replacing.
            addButton.Visibility = ViewStates.Gone;
            updateButton.Visibility = ViewStates.Gone;
            deleteButton.Visibility = ViewStates.Gone;

            // Fills the form if LoadSavedSearch was called before the view existed; does nothing
            // while no search is set.
            LoadSavedSearch(view, _currentSavedSearch);

            return view;
        }

        private async void SaveFab_Click(object sender, EventArgs e)
        {
            var view = this.View;

            // A click can arrive after the fragment has lost its context or view, and both are
            // needed to read the form and show feedback.
            if (Context == null || view == null)
            {
                // no context, gracefully exit
                return;
            }

            // make sure the changes made it to the saved search object

            ApiResponse response = await SaveSearchPreferences();

            // Null means there was no view or no loaded search, so nothing was sent.
            if (response == null)
            {
                return;
            }

            if (response.Succeeded)
            {
                Toast.MakeText(Context, "Save successful", ToastLength.Short)?.Show();
                // Rechecks the button against the current name after the save.
                UpdateSaveButtonState(View);

                // Reads the Id after SaveSearchPreferences has swapped in the returned search, so
                // a clone reports the returned search's Id rather than the clone's 0.
                SetMapSavedSearch?.Invoke(_currentSavedSearch.Id);
            }
            else
            {
                var dialogMessage = response.DialogMessage;

                // A failure without a message ends silently.
                if (dialogMessage == null)
                {
                    return;
                }

                AlertDialog.Builder dialog = new AlertDialog.Builder(new ContextThemeWrapper(Context, Resource.Style.CustomAlertDialog));
                dialog.SetTitle(dialogMessage.Title);
                dialog.SetMessage(dialogMessage.Message);
                dialog.Show();
            }
            
        }

        /// <summary>
        /// Only the name affects the save button, so text changes skip the rest of UpdateView.
        /// </summary>
        private void NameEditText_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            UpdateSaveButtonState(View);
        }

        /// <summary>
        /// Toggling notifications shows or hides the whole notification subsection and the SMS
        /// number.
        /// </summary>
        private void NewListingNotificationSwitch_CheckedChange(object sender, Android.Widget.CompoundButton.CheckedChangeEventArgs e)
        {
            UpdateView(View);
        }

        private void NotificationSmsCheckBox_CheckedChange(object sender, Android.Widget.CompoundButton.CheckedChangeEventArgs e)
        {
            UpdateView(View);
        }

        /// <summary>
        /// Returns null, without calling the controller, when there is no view or no loaded search.
        /// </summary>
        public async Task<ApiResponse> SaveSearchPreferences()
        {
            var view = View;
            var model = _currentSavedSearch;

            if (view == null || model == null)
            {
                return null;
            }

            var radioAddButton = view.FindViewById<RadioButton>(Resource.Id.RestoreRadioButton);
            if (radioAddButton.Checked) // user wants to save the search as a new search instead of replacing this one
            {
                model = new CompatSavedSearch(_currentSavedSearch);          // clone the search
                // Id 0 marks the copy as new; UpdateView uses the same test to hide the radio
                // group.
                model.Id = 0;
            }

            var nameEdit = view.FindViewById<TextInputEditText>(Resource.Id.NameEdit);
            model.Name = nameEdit.Text;

            var notesEdit = view.FindViewById<TextInputEditText>(Resource.Id.NotesEdit);
            model.Notes = notesEdit.Text;

            var switchNotifications = view.FindViewById<Android.Widget.Switch>(Resource.Id.NewListingNotificationSwitch);
            model.NotificationEnabled = switchNotifications.Checked;

            var spinner = view.FindViewById<Spinner>(Resource.Id.NotificationFrequencySpinner);
            // Position 0 becomes enum value 0, position 2 becomes value 2, and so on.
            model.NotificationFrequency = (CompatSavedSearch.Frequency)spinner.SelectedItemPosition;

            var notificationEmailCheckBox = view.FindViewById<CheckBox>(Resource.Id.NotificationEmailCheckBox);
            model.NotificationEmailEnabled = notificationEmailCheckBox.Checked;

            var notificationSmsCheckBox = view.FindViewById<CheckBox>(Resource.Id.NotificationSmsCheckBox);
            model.NotificationSmsEnabled = notificationSmsCheckBox.Checked;

            var notificationPushCheckBox = view.FindViewById<CheckBox>(Resource.Id.NotificationPushNotificationCheckBox);
            model.NotificationPushNotificationEnabled = notificationPushCheckBox.Checked;

            var switchMarketInsights = view.FindViewById<Android.Widget.Switch>(Resource.Id.MarketInsightsSwitch);
            model.MarketInsightsEnabled = switchMarketInsights.Checked;

            // When replacing, the fields above were written straight into _currentSavedSearch, so
            // they stay changed even if this save fails.
            ApiResponse response = await _controller.SaveSearch(model);

            if (response.Succeeded)
            {
                // Replaced only on success, so after a failed clone save the original remains
                // current.
                _currentSavedSearch = _controller.ReturnedSavedSearch;
            }

            return response;
        }

        public void DeleteButton_Click(object sender, EventArgs e)
        {
            // With no search loaded there is nothing to delete.
            if (_currentSavedSearch == null)
            {
                return;
            }

            // The controller supplies the confirmation text. Without it, or without a context, no
            // dialog opens and nothing is deleted.
            var dialogMessage = _controller.DeleteConfirmationDialogMessage;

            if (dialogMessage == null || Context == null)
            {
                return;
            }

            AlertDialog.Builder dialog = new AlertDialog.Builder(new ContextThemeWrapper(Context, Resource.Style.CustomAlertDialog));
            dialog.SetTitle(dialogMessage.Title);
            dialog.SetMessage(dialogMessage.Message);
            dialog.SetPositiveButton("Delete", ConfirmDelete);
            // Cancel just closes the dialog.
            dialog.SetNegativeButton("Cancel", (object o, DialogClickEventArgs args) => { });
            dialog.Show();
        }

        async void ConfirmDelete(object sender, DialogClickEventArgs e)
        {
            ApiResponse response = await _controller.DeleteSearch(_currentSavedSearch);

            if (response.Succeeded)
            {
                // CloseAction runs first. The response's dialog below is still shown, on success
                // or failure, when there is a message and a context.
                CloseAction?.Invoke();
            }

            var dialogMessage = response.DialogMessage;

            // The fragment may have lost its context while the delete was being awaited.
            if (dialogMessage == null || Context == null)
            {
                return;
            }

            AlertDialog.Builder dialog = new AlertDialog.Builder(new ContextThemeWrapper(Context, Resource.Style.CustomAlertDialog));
            dialog.SetTitle(dialogMessage.Title);
            dialog.SetMessage(dialogMessage.Message);
            dialog.Show();
        }

        private void View_Click(object sender, EventArgs e)
        {
            // swallow all the clicks
        }

        public void LoadSavedSearch(CompatSavedSearch savedSearch)
        {
            // Stored first so that OnCreateView can fill the form later if the view does not exist
            // yet; in that case the overload below returns early.
            _currentSavedSearch = savedSearch;
            LoadSavedSearch(this.View, savedSearch);
        }

        private void LoadSavedSearch(Android.Views.View view, CompatSavedSearch savedSearch)
        {
            if (view == null || savedSearch == null)
            {
                return;
            }

            var nameEdit = view.FindViewById<TextInputEditText>(Resource.Id.NameEdit);
            var notesEdit = view.FindViewById<TextInputEditText>(Resource.Id.NotesEdit);
            var switchNotifications = view.FindViewById<Android.Widget.Switch>(Resource.Id.NewListingNotificationSwitch);

            var spinner = view.FindViewById<Spinner>(Resource.Id.NotificationFrequencySpinner);

            var notificationEmailCheckBox = view.FindViewById<CheckBox>(Resource.Id.NotificationEmailCheckBox);
            var notificationSmsCheckBox = view.FindViewById<CheckBox>(Resource.Id.NotificationSmsCheckBox);
            var notificationPushNotificationCheckBox = view.FindViewById<CheckBox>(Resource.Id.NotificationPushNotificationCheckBox);

            var notificationSmsSubText = view.FindViewById<TextView>(Resource.Id.SmsPhoneNumberTextView);
            // Set before UpdateView runs, because the SMS subtext is shown only when it holds
            // text.
            notificationSmsSubText.Text = _controller.UserPhoneNumber;

            var switchMarketInsights = view.FindViewById<Android.Widget.Switch>(Resource.Id.MarketInsightsSwitch);

            // Setting these values fires the change handlers, which call UpdateView and
            // UpdateSaveButtonState. The call at the end applies the final state once every field
            // is set.
            nameEdit.Text = savedSearch.Name;
            notesEdit.Text = savedSearch.Notes;
            switchNotifications.Checked = savedSearch.NotificationEnabled;
            spinner.SetSelection((int)savedSearch.NotificationFrequency);
            notificationEmailCheckBox.Checked = savedSearch.NotificationEmailEnabled;
            notificationSmsCheckBox.Checked = savedSearch.NotificationSmsEnabled;
            notificationPushNotificationCheckBox.Checked = savedSearch.NotificationPushNotificationEnabled;
            switchMarketInsights.Checked = savedSearch.MarketInsightsEnabled;

            UpdateView(view);
        }

        private void UpdateView(Android.Views.View view)
        {
            if (view == null)
            {
                return;
            }

            var radioGroup = view.FindViewById<RadioGroup>(Resource.Id.RadioGroup);
            var switchNotifications = view.FindViewById<Android.Widget.Switch>(Resource.Id.NewListingNotificationSwitch);
            var notificationSubSection = view.FindViewById(Resource.Id.NotificationSubSection);

            var notificationSmsCheckBox = view.FindViewById<CheckBox>(Resource.Id.NotificationSmsCheckBox);
            var notificationSmsSubText = view.FindViewById<TextView>(Resource.Id.SmsPhoneNumberTextView);

            // Reads _currentSavedSearch, so a search must already be loaded; with Id 0 the
            // add/replace choice is hidden.
            radioGroup.Visibility = _currentSavedSearch.Id == 0 ? ViewStates.Gone : ViewStates.Visible;

            UpdateSaveButtonState(view);

            notificationSubSection.Visibility = switchNotifications.Checked ? ViewStates.Visible : ViewStates.Gone;

            // Example: with notifications on and SMS checked but no phone number, the result is
            // Gone; with all three true it is Visible. It is also hidden whenever the notification
            // subsection is hidden.
            notificationSmsSubText.Visibility = notificationSubSection.Visibility == ViewStates.Visible && notificationSmsCheckBox.Checked
                && !notificationSmsSubText.Text.IsNullOrEmpty() ? ViewStates.Visible : ViewStates.Gone;
        }

        private void UpdateSaveButtonState(View view)
        {
            if (view == null)
            {
                return;
            }

            var nameEdit = view.FindViewById<TextInputEditText>(Resource.Id.NameEdit);

            var saveButton = view.FindViewById<FloatingActionButton>(Resource.Id.SaveButton);

            // A name made only of spaces counts as empty, so "  " disables the button and dims it
            // to 75% opacity.
            if (String.IsNullOrWhiteSpace(nameEdit.Text))
            {
                saveButton.Enabled = false;
                saveButton.Alpha = 0.75f;
            }
            else
            {
                saveButton.Enabled = true;
                saveButton.Alpha = 1;
            }
        }

        /// <summary>
        /// Returns true if any widget differs from the loaded model or the model's criteria report
        /// a change. Returns false when there is no view or no model.
        /// </summary>
        public bool IsChanged(Android.Views.View view)
        {
            var model = _currentSavedSearch;

            if (view == null || model == null)
            {
                return false;
            }

            var nameEdit = view.FindViewById<TextInputEditText>(Resource.Id.NameEdit);
            var notesEdit = view.FindViewById<TextInputEditText>(Resource.Id.NotesEdit);
            var switchNotifications = view.FindViewById<Android.Widget.Switch>(Resource.Id.NewListingNotificationSwitch);

            var spinner = view.FindViewById<Spinner>(Resource.Id.NotificationFrequencySpinner);

            var notificationEmailCheckBox = view.FindViewById<CheckBox>(Resource.Id.NotificationEmailCheckBox);
            var notificationSmsCheckBox = view.FindViewById<CheckBox>(Resource.Id.NotificationSmsCheckBox);
            var notificationPushNotificationCheckBox = view.FindViewById<CheckBox>(Resource.Id.NotificationPushNotificationCheckBox);
            var switchMarketInsights = view.FindViewById<Android.Widget.Switch>(Resource.Id.MarketInsightsSwitch);

            // The spinner is compared by position, matching the cast used on save and load.
            return model.Name != nameEdit.Text                 ||
                   model.Notes != notesEdit.Text               ||
                   model.NotificationEnabled != switchNotifications.Checked ||
                   (int)model.NotificationFrequency != spinner.SelectedItemPosition ||
                   model.NotificationEmailEnabled != notificationEmailCheckBox.Checked ||
                   model.NotificationSmsEnabled != notificationSmsCheckBox.Checked ||
                   model.NotificationPushNotificationEnabled != notificationPushNotificationCheckBox.Checked ||
                   model.MarketInsightsEnabled != switchMarketInsights.Checked ||
                   model.Criteria.IsChanged;
        }
    }
}
