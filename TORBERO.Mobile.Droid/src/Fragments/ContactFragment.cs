/*
 * A contact form that sends a contact request from the name, phone, email and message fields. It
 * can also request a tour when a listing id greater than zero was passed in. OnCreate reads the
 * listing id and creates the contact controller, and OnCreateView uses both, so OnCreate must run
 * first. Every text change, checkbox toggle and picker result calls UpdateViews, which recomputes
 * what is visible and whether sending is allowed. The AfterTextChanged handlers show inline field
 * errors. Sending optionally checks the email with the controller, then picks one of three
 * SendContactRequest calls and reports the result in a dialog.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Text;
using AndroidX.Fragment.App;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Tools;
using TORBERO.Mobile.Shared.Resources;
using Google.Android.Material.TextField;
using AndroidX.AppCompat.App;

namespace TORBERO.Mobile.Droid.Fragments
{
	public class ContactFragment : Fragment
	{
		/// <summary>
		/// Bundle key for the listing id; if the key is absent, GetInt yields 0, which hides the
		/// tour option and sends a request with no listing.
		/// </summary>
		public const string KeyListingId = "Listing Id";


		int _listingId;
		DateTime _requestTourDateTime;

		IContactController _controller;

		public Action BackClicked { get; set; }

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			_listingId = Arguments.GetInt(KeyListingId);
			_controller = ControllerFactory.Instance.CreateContactController(EnvironmentType.Production);
			// Default tour time is noon tomorrow in local time: midnight today, plus one day, plus
			// 12 hours.
			_requestTourDateTime = DateTime.Today.AddDays(1).AddHours(12);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View root = inflater.Inflate(Resource.Layout.contact_fragment, container, false);

			UpdateTitle(root);

			// Button Config
			var etName = root.FindViewById<TextInputEditText>(Resource.Id.etcf_Name);
			etName.TextChanged += EtName_TextChanged;
			etName.AfterTextChanged += EtName_AfterTextChanged;
            // Handlers are attached before the defaults are set, so the AfterTextChanged checks
            // also run on the prefilled values.
            etName.Text = _controller.DefaultName;

            var etPhone = root.FindViewById<TextInputEditText>(Resource.Id.etcf_Phone);
			etPhone.TextChanged += EtPhone_TextChanged;
			etPhone.AfterTextChanged += EtPhone_AfterTextChanged;
            etPhone.Text = _controller.DefaultPhone;

            var etEmail = root.FindViewById<TextInputEditText>(Resource.Id.etcf_Email);
			etEmail.TextChanged += EtEmail_TextChanged;
			etEmail.AfterTextChanged += EtEmail_AfterTextChanged;
            etEmail.Text = _controller.DefaultEmail;

            var cbRequestTour = root.FindViewById<CheckBox>(Resource.Id.cbcf_RequestTour);
			cbRequestTour.CheckedChange += CbRequestTour_CheckedChange;
			// The tour option only makes sense for a specific listing, so it is hidden when no
			// positive id was given.
			cbRequestTour.Visibility = _listingId > 0 ? ViewStates.Visible : ViewStates.Gone;

			var buttonDate = root.FindViewById<Button>(Resource.Id.bcf_Date);
			buttonDate.Click += ButtonDate_Click;

			var buttonTime = root.FindViewById<Button>(Resource.Id.bcf_Time);
			buttonTime.Click += ButtonTime_Click;

			var sendButton = root.FindViewById<Button>(Resource.Id.sendButton);
			sendButton.Click += SendButton_Click;

			// View is still null inside OnCreateView, so the TextChanged calls made while the
			// defaults were set returned early; this call applies the initial state to root.
			UpdateViews(root);

			return root;
		}

		void ButtonDate_Click(object sender, EventArgs e)
		{
			// The picker result replaces the whole stored tour value, and UpdateViews then
			// relabels the date and time buttons.
			DatePickerFragment.NewInstance((time) =>
			{
				_requestTourDateTime = time;
				UpdateViews(View);

			}, _requestTourDateTime).Show(FragmentManager, DatePickerFragment.TAG);
		}

		void ButtonTime_Click(object sender, EventArgs e)
		{
			TimePickerFragment.NewInstance((time) =>
			{
				_requestTourDateTime = time;
				UpdateViews(View);
			}, _requestTourDateTime).Show(FragmentManager, TimePickerFragment.TAG);
		}

		void EtEmail_AfterTextChanged(object sender, AfterTextChangedEventArgs e)
		{
			TextInputEditText etEmail = sender as TextInputEditText;
			// TextInputLayout wraps its edit text in an inner frame, so the layout that shows the
			// error is the grandparent.
			TextInputLayout tilEmail = etEmail.Parent.Parent as TextInputLayout;

			bool validEmail = _controller.QuickValidateEmail(etEmail.Text);

			// Email is optional: an empty field clears the error, and only non-empty text that
			// fails quick validation is flagged.
			if (string.IsNullOrEmpty(etEmail.Text) || validEmail)
			{
				tilEmail.Error = null;
				return;
			}

			tilEmail.Error = "Email format is not valid";
		}

		void EtPhone_AfterTextChanged(object sender, AfterTextChangedEventArgs e)
		{
			TextInputEditText etPhone = sender as TextInputEditText;
			TextInputLayout tilPhone = etPhone.Parent.Parent as TextInputLayout;

			bool validPhone = _controller.QuickValidatePhone(etPhone.Text);

			if (string.IsNullOrEmpty(etPhone.Text) || validPhone)
			{
				tilPhone.Error = null;
				return;
			}

			tilPhone.Error = "Phone format is not valid";
		}

		void EtName_AfterTextChanged(object sender, AfterTextChangedEventArgs e)
		{
			TextInputEditText etName = sender as TextInputEditText;
			TextInputLayout tilName = etName.Parent.Parent as TextInputLayout;

			// Unlike phone and email, name is required, so an empty value shows an error.
			if (string.IsNullOrEmpty(etName.Text))
			{
				tilName.Error = "Name is required";
			}
			else
			{
				tilName.Error = null;
			}
		}

		void CbRequestTour_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
		{
			UpdateViews(View);
		}

		/// <summary>
		/// The button is disabled to block duplicate sends. It is re-enabled when the email is
		/// rejected or the send fails, and stays disabled after success.
		/// </summary>
		async void SendButton_Click(object sender, EventArgs e)
		{
			View root = View;
			// The fragment's view can be gone by the time the click is handled.
			if (root == null) return;

			Button sendButton = root.FindViewById<Button>(Resource.Id.sendButton);
			sendButton.Enabled = false;

			TextInputEditText etName = root.FindViewById<TextInputEditText>(Resource.Id.etcf_Name);
			TextInputEditText etPhone = root.FindViewById<TextInputEditText>(Resource.Id.etcf_Phone);
			CheckBox cbSendSms = root.FindViewById<CheckBox>(Resource.Id.cbcf_SendSMS);
			TextInputEditText etEmail = root.FindViewById<TextInputEditText>(Resource.Id.etcf_Email);
            TextInputEditText etMessage = root.FindViewById<TextInputEditText>(Resource.Id.etcf_Message);
			bool success;

			if (!string.IsNullOrEmpty(etEmail.Text))
			{
				// This controller check runs only when an email is entered; a non-empty returned
				// string is the error to show, and it stops the send.
				var emailValidateErrorMessage = await _controller.TorberoValidateEmail(etEmail.Text);

				if (!string.IsNullOrEmpty(emailValidateErrorMessage))
				{
					var alertDialogBuilder = new AlertDialog.Builder(new ContextThemeWrapper(root.Context, Resource.Style.DarkDialog));
					alertDialogBuilder.SetMessage(emailValidateErrorMessage);
					alertDialogBuilder.SetNeutralButton("Ok", DoNothing);
					alertDialogBuilder.Show();
					sendButton.Enabled = true;
					return;
				}
			}

			success = false;
			// With a listing and the tour box checked, the listing id and tour time are sent; with
			// a listing only, the id alone; with no listing, just the contact fields.
			if (_listingId > 0)
			{
				CheckBox cbRequestTour = root.FindViewById<CheckBox>(Resource.Id.cbcf_RequestTour);
				if (cbRequestTour.Checked)
				{
					success = await _controller.SendContactRequest(etEmail.Text, etName.Text, etPhone.Text, cbSendSms.Checked, etMessage.Text, 
                        _listingId, _requestTourDateTime.ToUniversalTime());
				}
				else
				{
					success = await _controller.SendContactRequest(etEmail.Text, etName.Text, etPhone.Text, cbSendSms.Checked, etMessage.Text, 
                        _listingId);
				}
			}
			else
			{
				success = await _controller.SendContactRequest(etEmail.Text, etName.Text, etPhone.Text, cbSendSms.Checked, etMessage.Text);
			}

			if (success)
			{
				var alertDialogBuilder = new AlertDialog.Builder(new ContextThemeWrapper(root.Context, Resource.Style.DarkDialog));
				alertDialogBuilder.SetMessage("Success! Thank you for your request... A broker will contact you shortly.");
				// Confirming the success dialog raises BackClicked so the host can leave this
				// screen.
				alertDialogBuilder.SetPositiveButton("Go Back", GoBack);
				alertDialogBuilder.Show();
			}
			else
			{
				var alertDialogBuilder = new AlertDialog.Builder(new ContextThemeWrapper(root.Context, Resource.Style.DarkDialog));
				alertDialogBuilder.SetMessage("Unable to request at this time please try again later");
				alertDialogBuilder.SetNeutralButton("Ok", DoNothing);
				alertDialogBuilder.Show();

				sendButton.Enabled = true;
			}
		}

		/// <summary>
		/// Handler for the dialogs' Ok button; dismissing the dialog is all that is needed.
		/// </summary>
		void DoNothing(object sender, DialogClickEventArgs e)
		{

		}

		void GoBack(object sender, DialogClickEventArgs e)
		{
			BackClicked?.Invoke();
		}

		void EtEmail_TextChanged(object sender, TextChangedEventArgs e)
		{
			UpdateViews(View);
		}

		void EtName_TextChanged(object sender, TextChangedEventArgs e)
		{
			UpdateViews(View);
		}

		void EtPhone_TextChanged(object sender, TextChangedEventArgs e)
		{
			UpdateViews(View);
		}

		/// <summary>
		/// Fetches the branding account for the listing and sets the title, e.g. "Contact "
		/// followed by the account's FullName. It runs from OnCreateView on root before root is
		/// returned.
		/// </summary>
		public async void UpdateTitle(View view)
		{
			var account = await _controller.GetBrandingAccount(_listingId);
			TextView tvTitle = view.FindViewById<TextView>(Resource.Id.tvcf_Title);
			tvTitle.Text = "Contact " + account.FullName;
		}

		public void UpdateViews(View view)
		{
			// Event handlers pass the fragment's View, which is null before the view is created or
			// after it is destroyed.
			if (view == null) return;

			TextInputEditText etName = view.FindViewById<TextInputEditText>(Resource.Id.etcf_Name);
			TextInputEditText etPhone = view.FindViewById<TextInputEditText>(Resource.Id.etcf_Phone);
			TextInputEditText etEmail = view.FindViewById<TextInputEditText>(Resource.Id.etcf_Email);
			Button sendButton = view.FindViewById<Button>(Resource.Id.sendButton);

			CheckBox cbRequestTour = view.FindViewById<CheckBox>(Resource.Id.cbcf_RequestTour);
			Button buttonDate = view.FindViewById<Button>(Resource.Id.bcf_Date);
			Button buttonTime = view.FindViewById<Button>(Resource.Id.bcf_Time);

			bool validPhone = _controller.QuickValidatePhone(etPhone.Text);
			bool validEmail = _controller.QuickValidateEmail(etEmail.Text);

			CheckBox cbSendText = view.FindViewById<CheckBox>(Resource.Id.cbcf_SendSMS);
			// The SMS option is offered only when the phone number passes quick validation.
			cbSendText.Visibility = validPhone ? ViewStates.Visible : ViewStates.Gone;

			if (cbRequestTour.Checked)
			{
				buttonDate.Visibility = ViewStates.Visible;
				buttonTime.Visibility = ViewStates.Visible;

				buttonDate.Text = _requestTourDateTime.ToString("MM/dd/yyyy");
				// The "hh:mm tt" format gives a 12-hour clock, so the default noon time shows as
				// "12:00 PM".
				buttonTime.Text = _requestTourDateTime.ToString("hh:mm tt");
			}
			else
			{
				buttonDate.Visibility = ViewStates.Gone;
				buttonTime.Visibility = ViewStates.Gone;
			}

			// Send needs a name. Each contact field must be empty or valid, and at least one of
			// them must pass quick validation. For example, with a name and a valid email, a
			// non-empty invalid phone still keeps the button disabled.
			sendButton.Enabled = !string.IsNullOrEmpty(etName.Text)
				&& (string.IsNullOrEmpty(etPhone.Text) || validPhone)
				&& (string.IsNullOrEmpty(etEmail.Text) || validEmail)
				&& (validPhone || validEmail);
		}
	}
}
