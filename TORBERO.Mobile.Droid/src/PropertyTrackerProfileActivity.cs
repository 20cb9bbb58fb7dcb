/*
 * Lets the signed-in user edit their profile. OnCreate copies every profile and notification value
 * from the controller into the form, and Save copies all of them back before calling SaveProfile,
 * so the controller sees edits only on save. Removing the agent and deleting the account both go
 * through Confirm, which runs the given async callback only when the positive button is pressed.
 * Each response's DialogMessage, when present, is shown by ShowMessage, and every callback checks
 * IsDestroyed after its await before touching views.
 */
#nullable disable
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using TORBERO.Mobile.Droid.Tools;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Models;
using TORBERO.Mobile.Shared.Resources;
using TORBERO.Mobile.Shared.Tools;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace TORBERO.Mobile.Droid
{
    /// <summary>
    /// Edits the signed-in account's profile, removes its agent or the account itself; both
    /// removals ask for confirmation first.
    /// </summary>
    [Activity(Label = "Account Profile", ParentActivity = typeof(MainActivity))]
    [MetaData("android.support.PARENT_ACTIVITY", Value = ".MainActivity")]
    public class PropertyTrackerProfileActivity : AppCompatActivity
    {
        IPropertyTrackerProfileController _controller;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            _controller = ControllerFactory.Instance.CreatePropertyTrackerProfileController(EnvironmentType.Prod);
            var theme = _controller.IsDarkMode ? Resource.Style.AppThemeDark : Resource.Style.AppTheme;
            SetTheme(theme);

            SetContentView(Resource.Layout.property_tracker_profile);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            SupportActionBar?.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar?.SetDisplayShowTitleEnabled(false);

            FindViewById<TextView>(Resource.Id.title).Text = Resources.GetString(Resource.String.text_account_profile);
            FindViewById(Resource.Id.btn_Reset).Visibility = ViewStates.Gone;

            FindViewById<EditText>(Resource.Id.firstNameEdit).Text = _controller.FirstName;
            FindViewById<EditText>(Resource.Id.lastNameEdit).Text = _controller.LastName;
            FindViewById<EditText>(Resource.Id.phoneEdit).Text = _controller.PhoneNumber;
            FindViewById<EditText>(Resource.Id.addressEdit).Text = _controller.Address;
            FindViewById<EditText>(Resource.Id.cityEdit).Text = _controller.City;
            FindViewById<EditText>(Resource.Id.stateEdit).Text = _controller.State;
            FindViewById<EditText>(Resource.Id.zipEdit).Text = _controller.Zip;
            FindViewById<Switch>(Resource.Id.notificationSwitch).Checked = _controller.NotificationEnabled;
            FindViewById<CheckBox>(Resource.Id.NotificationEmailCheckBox).Checked = _controller.NotificationEmailChecked;
            FindViewById<CheckBox>(Resource.Id.NotificationSmsCheckBox).Checked = _controller.NotificationSmsChecked;
            FindViewById<CheckBox>(Resource.Id.NotificationPushNotificationCheckBox).Checked = _controller.NotificationPushChecked;

            FindViewById(Resource.Id.SaveButton).Click += SaveButton_Click;
            FindViewById(Resource.Id.removeAgentButton).Click += RemoveAgentButton_Click;
            var deleteAccountButton = FindViewById(Resource.Id.deleteAccountButton);
            // The delete button is hidden when the controller disables account deletion, but its
            // click handler is attached either way.
            deleteAccountButton.Visibility = _controller.IsDeleteAccountEnabled ? ViewStates.Visible : ViewStates.Gone;
            deleteAccountButton.Click += DeleteAccountButton_Click;

            // This also runs after every remove-agent attempt, so the agent section always follows
            // what IsBranded reports at that moment.
            UpdateAgentView();
        }

        private void UpdateAgentView()
        {
            FindViewById(Resource.Id.agentLayout).Visibility = _controller.IsBranded ? ViewStates.Visible : ViewStates.Gone;
            // The remove button needs both branding and IsRemoveAgentEnabled; for example, a
            // branded account with removal disabled shows the agent card without the button.
            FindViewById(Resource.Id.removeAgentButton).Visibility = _controller.IsBranded && _controller.IsRemoveAgentEnabled ? ViewStates.Visible : ViewStates.Gone;
            // Without branding, the agent's photo and details are never loaded into the hidden
            // section.
            if (!_controller.IsBranded)
                return;

            DrawableManager.LoadImageUrlCircleCropped(FindViewById<ImageView>(Resource.Id.agent_image), _controller.AgentPhotoUri);
            FindViewById<TextView>(Resource.Id.agent_name).Text = _controller.AgentName;
            FindViewById<TextView>(Resource.Id.agent_phone).Text = _controller.AgentPhoneNumber;
            FindViewById<TextView>(Resource.Id.agent_email).Text = _controller.AgentEmail;
        }

        private async void SaveButton_Click(object sender, EventArgs e)
        {
            TorberoLogger.Log("Profile Save was clicked", _controller.LogProperties);

            // Every field is written back whether or not it changed, so SaveProfile works from the
            // whole form as it stands.
            _controller.FirstName = FindViewById<EditText>(Resource.Id.firstNameEdit).Text;
            _controller.LastName = FindViewById<EditText>(Resource.Id.lastNameEdit).Text;
            _controller.PhoneNumber = FindViewById<EditText>(Resource.Id.phoneEdit).Text;
            _controller.Address = FindViewById<EditText>(Resource.Id.addressEdit).Text;
            _controller.City = FindViewById<EditText>(Resource.Id.cityEdit).Text;
            _controller.State = FindViewById<EditText>(Resource.Id.stateEdit).Text;
            _controller.Zip = FindViewById<EditText>(Resource.Id.zipEdit).Text;
            _controller.NotificationEnabled = FindViewById<Switch>(Resource.Id.notificationSwitch).Checked;
            _controller.NotificationEmailChecked = FindViewById<CheckBox>(Resource.Id.NotificationEmailCheckBox).Checked;
            _controller.NotificationSmsChecked = FindViewById<CheckBox>(Resource.Id.NotificationSmsCheckBox).Checked;
            _controller.NotificationPushChecked = FindViewById<CheckBox>(Resource.Id.NotificationPushNotificationCheckBox).Checked;

            var response = await _controller.SaveProfile();
            if (IsDestroyed)
                return;

            // A failure that carries no DialogMessage shows nothing, because ShowMessage returns
            // on null.
            if (response.Succeeded)
                Toast.MakeText(this, "Save successful", ToastLength.Short).Show();
            else
                ShowMessage(response.DialogMessage);
        }

        private void RemoveAgentButton_Click(object sender, EventArgs e)
        {
            Confirm(_controller.RemoveAgentConfirmationDialogMessage, "Remove", async () =>
            {
                var response = await _controller.RemoveAgent();
                if (IsDestroyed)
                    return;

                // The agent view is refreshed whether or not the removal succeeded; an error
                // dialog follows only on failure.
                UpdateAgentView();
                if (!response.Succeeded)
                    ShowMessage(response.DialogMessage);
            });
        }

        private void DeleteAccountButton_Click(object sender, EventArgs e)
        {
            Confirm(_controller.DeleteAccountConfirmationDialogMessage, "Delete", async () =>
            {
                var response = await _controller.RemoveAccount();
                if (IsDestroyed)
                    return;

                // A successful deletion closes the screen; on failure the screen stays open and
                // shows the error.
                if (response.Succeeded)
                    Finish();
                else
                    ShowMessage(response.DialogMessage);
            });
        }

        /// <summary>
        /// message must not be null, because its title and text are read directly; action is the
        /// label of the confirming button.
        /// </summary>
        private void Confirm(DialogMessage message, string action, Func<Task> confirmed)
        {
            var builder = new Android.App.AlertDialog.Builder(new ContextThemeWrapper(this, Resource.Style.AlertDialogTheme));
            builder.SetTitle(message.Title);
            builder.SetMessage(message.Message);
            // The callback starts only when this button is pressed, and its task is awaited inside
            // the click handler.
            builder.SetPositiveButton(action, async (o, args) => await confirmed());
            // Cancel only dismisses the dialog; no callback runs.
            builder.SetNegativeButton("Cancel", (o, args) => { });
            builder.Show();
        }

        private void ShowMessage(DialogMessage message)
        {
            // Callers pass the response's message as it is, so a response without one shows no
            // dialog.
            if (message == null)
                return;

            var builder = new Android.App.AlertDialog.Builder(new ContextThemeWrapper(this, Resource.Style.AlertDialogTheme));
            builder.SetTitle(message.Title);
            builder.SetMessage(message.Message);
            builder.Show();
        }
    }
}
