/*
 * Hosts one Property Tracker account form that switches between login, sign-up and password-reset
 * modes without replacing its view. OnCreate picks the start mode from the fragment arguments and
 * clones one ConstraintSet per mode from that mode's layout. OnCreateView inflates only the start
 * mode's layout and wires its fields and links. Link clicks go through GoToState, which animates
 * the live ConstraintLayout into another mode's constraints and then rechecks whether submit may
 * be pressed. SubmitButton_Click reads the shared fields and calls the controller's login, sign-up
 * or reset request according to _currentState, showing failures in an alert dialog.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Transitions;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Fragment.App;
using Google.Android.Material.TextField;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Models;
using TORBERO.Mobile.Shared.Tools;
using TORBERO.Mobile.Shared.Resources;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;

namespace TORBERO.Mobile.Droid.Fragments
{
    public class PropertyTrackerLoginFragment : AndroidX.Fragment.App.Fragment
    {
        /// <summary>
        /// Each value's int is an index into _resourceShortcut and _constraintSets, so this order
        /// must match how OnCreate fills those arrays. It is also the int passed under
        /// KeyStartState.
        /// </summary>
        public enum ConstraintStates
        {
            Login,
            Signup,
            PasswordReset
        }

        /// <summary>
        /// Argument key for the start mode, stored as the int of a ConstraintStates value; when it
        /// is absent OnCreate falls back to Login.
        /// </summary>
        public const string KeyStartState = "Start state";
        const string ForgotPasswordUrl = "https://www.realty.example/account/reset";
        const string SignUpUrl = "http://m.realty.example/ptregister.aspx";
        IPropertyTrackerController _controller;
        /// <summary>
        /// Layout resource per mode, indexed by ConstraintStates; the start mode's entry is
        /// inflated, and every entry is the source of a ConstraintSet.
        /// </summary>
        int[] _resourceShortcut;
        /// <summary>
        /// Constraints for each mode, indexed by ConstraintStates, applied to the live layout
        /// whenever the mode changes.
        /// </summary>
        ConstraintSet[] _constraintSets;
        /// <summary>
        /// Mode that the submit rules and submit action follow; after OnCreate it changes only
        /// through GoToState.
        /// </summary>
        ConstraintStates _currentState;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            _controller = ControllerFactory.Instance.CreatePropertyTrackerController(EnvironmentType.Staging);

            // -1 is the default for a missing key and selects Login; any other value is cast
            // straight to the enum, so 2 gives PasswordReset.
            var startState = Arguments.GetInt(KeyStartState, -1);
            _currentState = startState == -1 ? ConstraintStates.Login : (ConstraintStates)startState;

            // Sizing by the enum's value count gives one slot per mode, three here.
            var count = Enum.GetValues(typeof(ConstraintStates)).Length;
            _resourceShortcut = new int[count];

            _resourceShortcut[(int)ConstraintStates.Login] = Resource.Layout.property_tracker_login_fragment;
            _resourceShortcut[(int)ConstraintStates.Signup] = Resource.Layout.property_tracker_signup_fragment;
            _resourceShortcut[(int)ConstraintStates.PasswordReset] = Resource.Layout.property_tracker_password_reset_fragment;

            _constraintSets = new ConstraintSet[_resourceShortcut.Length];
            for (int i = 0; i < _resourceShortcut.Length; i++)
            {
                _constraintSets[i] = new ConstraintSet();
                // A zero entry stands for no layout, and that mode keeps an empty ConstraintSet
                // instead of a cloned one.
                if (_resourceShortcut[i] != 0)
                {
                    _constraintSets[i].Clone(Context, _resourceShortcut[i]);
                }
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Only the start mode's layout is inflated; later modes reuse these same views and
            // change only their constraints, so every field and link below must exist in whichever
            // layout is chosen.
            var layout = _resourceShortcut[(int)_currentState];
            var view = inflater.Inflate(layout, container, false);

            var submit = view.FindViewById<Button>(Resource.Id.submitButton);
            submit.Click += SubmitButton_Click;
            // Sets the initial enabled state, since no text-change event has fired yet.
            UpdateSubmitButton(view);

            var emailInput = view.FindViewById<TextInputEditText>(Resource.Id.emailInput);
            emailInput.AfterTextChanged += EmailInput_AfterTextChanged;
            var passwordInput = view.FindViewById<TextInputEditText>(Resource.Id.passwordInput);
            passwordInput.AfterTextChanged += PasswordInput_AfterTextChanged;

            // The repeat field is watched in every mode, but UpdateSubmitButton requires it only
            // in Signup.
            var repeatPasswordInput = view.FindViewById<TextInputEditText>(Resource.Id.repeatPasswordInput);
            repeatPasswordInput.AfterTextChanged += RepeatPasswordInput_AfterTextChanged;

            var forgotPassword = view.FindViewById(Resource.Id.forgotPasswordText);
            forgotPassword.Click += ForgotPasswordText_Click;

            var signupText = view.FindViewById(Resource.Id.signUpText);
            signupText.Click += SignupText_Click;

            var hasAccountText = view.FindViewById(Resource.Id.alreadyHaveAccountText);
            hasAccountText.Click += AlreadyHaveAccountText_Click;

            return view;
        }

        /// <summary>
        /// Each of the three link handlers logs the click with the controller's log properties and
        /// then switches mode; GoToState ignores a switch to the mode already shown.
        /// </summary>
        void AlreadyHaveAccountText_Click(object sender, EventArgs e)
        {
            var properties = _controller.LogProperties;
            TorberoLogger.Log("Login link was clicked", properties);

            GoToState(ConstraintStates.Login);
        }

        void ForgotPasswordText_Click(object sender, EventArgs e)
        {
            var properties = _controller.LogProperties;
            TorberoLogger.Log("Forgot Password link was clicked", properties);

            GoToState(ConstraintStates.PasswordReset);
        }

        void SignupText_Click(object sender, EventArgs e)
        {
            var properties = _controller.LogProperties;
            TorberoLogger.Log("Sign up link was clicked", properties);

            GoToState(ConstraintStates.Signup);
        }

        /// <summary>
        /// All three text watchers recheck the submit button against the fragment's root view on
        /// every edit.
        /// </summary>
        void RepeatPasswordInput_AfterTextChanged(object sender, Android.Text.AfterTextChangedEventArgs e)
        {
            UpdateSubmitButton(View);
        }

        void PasswordInput_AfterTextChanged(object sender, Android.Text.AfterTextChangedEventArgs e)
        {
            UpdateSubmitButton(View);
        }

        void EmailInput_AfterTextChanged(object sender, Android.Text.AfterTextChangedEventArgs e)
        {
            UpdateSubmitButton(View);
        }

        /// <summary>
        /// Enables submit only when every field the current mode needs has text: email always,
        /// password in every mode except PasswordReset, and the repeated password only in Signup.
        /// For example, in PasswordReset an email alone enables it, while in Signup an empty repeat
        /// field disables it. A disabled button is drawn at half opacity.
        /// </summary>
        void UpdateSubmitButton(View view)
        {
            var emailInput = view.FindViewById<TextInputEditText>(Resource.Id.emailInput);
            var passwordInput = view.FindViewById<TextInputEditText>(Resource.Id.passwordInput);
            var repeatPasswordInput = view.FindViewById<TextInputEditText>(Resource.Id.repeatPasswordInput);
            var submitButton = view.FindViewById<Button>(Resource.Id.submitButton);

            var hasEmail = !string.IsNullOrEmpty(emailInput.Text);
            var hasPassword = _currentState == ConstraintStates.PasswordReset || !string.IsNullOrEmpty(passwordInput.Text);
            var hasRepeatPassword = _currentState != ConstraintStates.Signup || !string.IsNullOrEmpty(repeatPasswordInput.Text);

            if (hasEmail && hasPassword && hasRepeatPassword)
            {
                submitButton.Enabled = true;
                submitButton.Alpha = 1.0f;
            }
            else
            {
                submitButton.Enabled = false;
                submitButton.Alpha = 0.5f;
            }
        }

        /// <summary>
        /// Disables submit while the request runs, then branches on _currentState. A successful
        /// Login returns Ok to the hosting activity and finishes it. Signup first compares the two
        /// passwords locally. PasswordReset always shows the reply's dialog. Exceptions thrown
        /// inside, including those from awaited controller calls, are logged and shown as a short
        /// toast rather than escaping this async void handler.
        /// </summary>
        async void SubmitButton_Click(object sender, EventArgs e)
        {
            var senderView = sender as View;

            try
            {
                var submitButton = View.FindViewById<Button>(Resource.Id.submitButton);
                submitButton.Enabled = false;
                submitButton.Alpha = 0.5f;

                var email = View.FindViewById<TextInputEditText>(Resource.Id.emailInput).Text;
                var password = View.FindViewById<TextInputEditText>(Resource.Id.passwordInput).Text;
                var repeatPassword = View.FindViewById<TextInputEditText>(Resource.Id.repeatPasswordInput).Text;
                var properties = _controller.LogProperties;
                // The email is added to the logged properties for every outcome logged in this
                // call.
                properties.Add("User Email", email);
                ApiResponse reply;

                switch (_currentState)
                {
                    case ConstraintStates.Login:

                        reply = await _controller.Login(email, password);

                        if (reply.Succeeded)
                        {
                            TorberoLogger.Log("User has logged into Property Tracker", properties);
                            // When login needs disambiguation, DisambiguationActivity is started,
                            // and this activity still reports Ok and finishes right after.
                            if (_controller.IsDisambiguation)
                            {
                                TorberoLogger.Log("Disambiguation has occured", properties);
                                var intent = new Intent(View.Context, typeof(DisambiguationActivity));
                                StartActivity(intent);
                            }

                            Activity.SetResult(Result.Ok, Activity.Intent);
                            Activity.Finish();
                            break;
                        }

                        // On failure the reply's dialog title and message are shown; the
                        // null-conditional reads leave them null when the reply carries no dialog
                        // message.
                        var dialog = new AlertDialog.Builder(new ContextThemeWrapper(Context, Resource.Style.AppTheme_AlertDialog));

                        dialog.SetTitle(reply?.DialogMessage?.Title);
                        dialog.SetMessage(reply?.DialogMessage?.Message);
                        dialog.Create().Show();

                        break;

                    case ConstraintStates.Signup:

                        // The mismatch is caught before any request is sent, and the button is
                        // re-enabled after the switch.
                        if (password != repeatPassword)
                        {
                            // Show an error if the passwords don't match
                            Toast.MakeText(senderView.Context, _controller.PasswordMismatchMessage, ToastLength.Long).Show();
                            break;
                        }

                        reply = await _controller.SignUp(email, password);

                        if (reply.Succeeded)
                        {
                            TorberoLogger.Log("User has signup for Property Tracker", properties);
                            // Switch back to the login page and log in right away
                            GoToState(ConstraintStates.Login);
                            // Because the state is now Login, this re-entry runs the Login branch
                            // with the same email and password still in the shared fields.
                            SubmitButton_Click(sender, e);
                            break;
                        }

                        var dialog1 = new AlertDialog.Builder(new ContextThemeWrapper(Context, Resource.Style.AppTheme_AlertDialog));

                        dialog1.SetTitle(reply?.DialogMessage?.Title);
                        dialog1.SetMessage(reply?.DialogMessage?.Message);
                        dialog1.Create().Show();

                        break;

                    case ConstraintStates.PasswordReset:

                        var passwordResetResponse = await _controller.SendPasswordResetLink(email);

                        var builder = new AlertDialog.Builder(new ContextThemeWrapper(Context, Resource.Style.AppTheme_AlertDialog));

                        builder.SetTitle(passwordResetResponse?.DialogMessage?.Title);
                        builder.SetMessage(passwordResetResponse?.DialogMessage?.Message);

                        // Only a successful reset gets an Ok button, whose click returns to Login;
                        // a failed reset shows the dialog without one.
                        if (passwordResetResponse.Succeeded)
                        {
                            TorberoLogger.Log("User has reset password for Property Tracker", properties);
                            builder.SetPositiveButton("Ok", ResetPasswordMessageOkClick);
                        }

                        builder.Create().Show();
                        break;
                }

                // Reached after every branch that did not throw, so the user can submit again.
                submitButton.Enabled = true;
                submitButton.Alpha = 1.0f;
            }
            catch (Exception exc)
            {
                Log.Error(Tag, $"Caught possible crash caused by {exc}");
                Toast.MakeText(senderView.Context, "An error has occured, please try again", ToastLength.Short).Show();
            }


        }

        void ResetPasswordMessageOkClick(object sender, DialogClickEventArgs arg)
        {
            GoToState(ConstraintStates.Login);
        }

        void VerifyMessageOkClick(object sender, DialogClickEventArgs arg)
        {
            GoToState(ConstraintStates.Login);
        }

        /// <summary>
        /// Switching to the current mode does nothing. Constraints are animated before
        /// _currentState changes, and the submit check runs afterwards because its rules read the
        /// new mode.
        /// </summary>
        void GoToState(ConstraintStates state)
        {
            if (state == _currentState)
                return;

            AnimateSwitchState(state);

            _currentState = state;

            UpdateSubmitButton(View);
        }

        void AnimateSwitchState(ConstraintStates state)
        {
            // Don't assume the view has been created
            var baseView = View;
            if (baseView == null)
                return;

            // The mode layouts are expected to share the constraintLayout id, since all their
            // cloned constraints are applied to this one container.
            var container = baseView.FindViewById<ConstraintLayout>(Resource.Id.constraintLayout);

            try
            {
                // BeginDelayedTransition must come before ApplyTo so the constraint change is
                // captured and animated rather than applied instantly.
                TransitionManager.BeginDelayedTransition(container);
                _constraintSets[(int)state].ApplyTo(container);
            }
            catch (Exception exc)
            {
                Log.Error(Tag, $"Caught possible crash caused by {exc}");

                Toast.MakeText(baseView.Context, "An error has occured, please try again", ToastLength.Short).Show();
            }
        }
    }
}
