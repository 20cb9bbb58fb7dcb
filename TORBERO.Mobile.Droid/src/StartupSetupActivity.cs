/*
 * Shows the developer start-up settings, lets the user edit them, and on Continue writes them back
 * and opens the chosen screen. OnCreate creates the controller, themes the activity from it and
 * fills every view from its values. ContinueButton_Click reads the same views back into the
 * controller, applies or removes the proxy, stores the chosen screen and starts the activity that
 * IntentFor builds for it. RadioIdOf and ScreenOf translate between ScreenType values and radio
 * button ids in both directions. Both fall back to the default entry for anything they do not
 * match.
 */
#nullable disable
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using TORBERO.Mobile.Droid.Fragments;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Resources;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace TORBERO.Mobile.Droid
{
    /// <summary>
    /// Developer start-up screen: shows the environment and API address, sets a custom API
    /// address and the proxy, and picks the screen to open next.
    /// </summary>
    [Activity(Label = "Startup Setup", ParentActivity = typeof(MainActivity))]
    [MetaData("android.support.PARENT_ACTIVITY", Value = ".MainActivity")]
    public class StartupSetupActivity : AppCompatActivity
    {
        /// <summary>
        /// Created once in OnCreate and then reused by the click handler, which writes the edited
        /// values back into the same instance.
        /// </summary>
        IStartupSetupController _controller;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The controller has to exist before SetTheme because IsDarkMode picks the theme, and
            // SetTheme has to run before SetContentView so the inflated views use that theme.
            _controller = ControllerFactory.Instance.CreateStartupSetupController();
            var theme = _controller.IsDarkMode ? Resource.Style.AppThemeDark : Resource.Style.AppTheme;
            SetTheme(theme);

            SetContentView(Resource.Layout.startup_setup);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            // The action bar's own title is hidden, and the activity Title goes into the layout's
            // title TextView instead.
            SupportActionBar?.SetDisplayShowTitleEnabled(false);
            FindViewById<TextView>(Resource.Id.title).Text = Title;
            FindViewById(Resource.Id.btn_Reset).Visibility = ViewStates.Gone;

            FindViewById<TextView>(Resource.Id.environmentText).Text = _controller.EnvironmentSelected.ToString();
            FindViewById<TextView>(Resource.Id.apiUrlText).Text = _controller.CurrentApiUrl;
            FindViewById<EditText>(Resource.Id.customApiEdit).Text = _controller.CustomApiUrl;
            FindViewById<Switch>(Resource.Id.proxySwitch).Checked = _controller.IsProxyEnabled;
            FindViewById<EditText>(Resource.Id.proxyHostEdit).Text = _controller.ProxyHost;
            FindViewById<EditText>(Resource.Id.proxyPortEdit).Text = _controller.ProxyPort;
            FindViewById<CheckBox>(Resource.Id.forceFirstLaunchCheckBox).Checked = _controller.IsForceFirstLaunch;
            // A ScreenType with no radio button of its own maps to radioDefault, so one button is
            // always checked.
            FindViewById<RadioGroup>(Resource.Id.screenRadioGroup).Check(RadioIdOf(_controller.ScreenSelected));

            FindViewById(Resource.Id.continueButton).Click += ContinueButton_Click;
        }

        private void ContinueButton_Click(object sender, EventArgs e)
        {
            // This is stored before the proxy step, so it is kept even when an invalid port makes
            // the handler return early.
            _controller.CustomApiUrl = FindViewById<EditText>(Resource.Id.customApiEdit).Text;

            var isProxyEnabled = FindViewById<Switch>(Resource.Id.proxySwitch).Checked;
            _controller.IsProxyEnabled = isProxyEnabled;
            // When ApplyProxy fails, the handler returns after showing the toast. By then
            // CustomApiUrl and IsProxyEnabled are already written, but IsForceFirstLaunch and
            // ScreenSelected are not saved and no activity starts.
            if (isProxyEnabled)
            {
                try
                {
                    _controller.ApplyProxy(FindViewById<EditText>(Resource.Id.proxyHostEdit).Text, FindViewById<EditText>(Resource.Id.proxyPortEdit).Text);
                }
                catch (Exception exception) when (exception is FormatException || exception is OverflowException)
                {
                    Toast.MakeText(this, "The proxy port must be a number", ToastLength.Long).Show();
                    return;
                }
            }
            else
            {
                _controller.RemoveProxy();
            }

            _controller.IsForceFirstLaunch = FindViewById<CheckBox>(Resource.Id.forceFirstLaunchCheckBox).Checked;
            var screen = ScreenOf(FindViewById<RadioGroup>(Resource.Id.screenRadioGroup).CheckedRadioButtonId);
            _controller.ScreenSelected = screen;

            StartActivity(IntentFor(screen));
            // Finishing removes this screen from the back stack, so pressing back on the next
            // screen does not come back here.
            Finish();
        }

        private Intent IntentFor(ScreenType screen)
        {
            switch (screen)
            {
                case ScreenType.FirstRun:
                    return new Intent(this, typeof(FirstRunActivity));
                case ScreenType.Notification:
                    return new Intent(this, typeof(NotificationTestActivity));
                case ScreenType.Search:
                    var searchIntent = new Intent(this, typeof(MainActivity));
                    // The Search screen is MainActivity with an int extra, the value of
                    // MainFragment.ConstraintStates.Search, stored under
                    // MainFragment.KeyStartScreen.
                    searchIntent.PutExtra(MainFragment.KeyStartScreen, (int)MainFragment.ConstraintStates.Search);
                    return searchIntent;
                // ScreenType.Default, and any value not listed, opens MainActivity without extras.
                default:
                    return new Intent(this, typeof(MainActivity));
            }
        }

        private static int RadioIdOf(ScreenType screen)
        {
            switch (screen)
            {
                case ScreenType.FirstRun: return Resource.Id.radioFirstRun;
                case ScreenType.Search: return Resource.Id.radioNewSearch;
                case ScreenType.Notification: return Resource.Id.radioNotification;
                default: return Resource.Id.radioDefault;
            }
        }

        /// <summary>
        /// This is the inverse of RadioIdOf, for example Search → radioNewSearch → Search. An
        /// unmatched id gives Default, and so does -1, which RadioGroup returns when nothing is
        /// checked.
        /// </summary>
        private static ScreenType ScreenOf(int radioId)
        {
            switch (radioId)
            {
                case Resource.Id.radioFirstRun: return ScreenType.FirstRun;
                case Resource.Id.radioNewSearch: return ScreenType.Search;
                case Resource.Id.radioNotification: return ScreenType.Notification;
                default: return ScreenType.Default;
            }
        }
    }
}
