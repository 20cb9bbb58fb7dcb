/*
 * Shows the user's settings and saves each one the moment it changes. BindSwitch ties every switch
 * to a controller property, and the theme radio group saves the theme and rebuilds the screen.
 * OnCreate puts the saved values in place before it attaches any handler. The version, API URL and
 * notification token are only displayed.
 */
#nullable disable
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Resources;
using TORBERO.Mobile.Shared.Tools;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace TORBERO.Mobile.Droid
{
    /// <summary>
    /// The user's settings: theme, push notifications, search on start-up and map options. Each
    /// change is saved at once; MainActivity rebuilds itself on resume when the theme changed.
    /// </summary>
    [Activity(Label = "Settings", ParentActivity = typeof(MainActivity))]
    [MetaData("android.support.PARENT_ACTIVITY", Value = ".MainActivity")]
    public class SettingsActivity : AppCompatActivity
    {
        ISettingsController _controller;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            _controller = ControllerFactory.Instance.CreateSettingsController(EnvironmentType.Prod);
            // The theme is read from the controller, so a screen rebuilt by Recreate takes up the
            // newly saved theme.
            var theme = _controller.IsDarkMode ? Resource.Style.AppThemeDark : Resource.Style.AppTheme;
            SetTheme(theme);

            SetContentView(Resource.Layout.settings);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            SupportActionBar?.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar?.SetDisplayShowTitleEnabled(false);

            FindViewById<TextView>(Resource.Id.title).Text = Resources.GetString(Resource.String.text_settings);
            FindViewById(Resource.Id.btn_Reset).Visibility = ViewStates.Gone;

            // The views show the saved values before the handlers are attached, so filling them
            // saves nothing.
            BindSwitch(Resource.Id.pushNotificationsSwitch, _controller.IsPushNotificationsEnabled, value => _controller.IsPushNotificationsEnabled = value);
            BindSwitch(Resource.Id.searchOnStartupSwitch, _controller.IsSearchOnStartupEnabled, value => _controller.IsSearchOnStartupEnabled = value);
            BindSwitch(Resource.Id.autoSearchOnPanSwitch, _controller.IsAutoSearchOnPanEnabled, value => _controller.IsAutoSearchOnPanEnabled = value);
            BindSwitch(Resource.Id.displayNumberOfListingsSwitch, _controller.IsDisplayNumberOfListingsEnabled, value => _controller.IsDisplayNumberOfListingsEnabled = value);
            BindSwitch(Resource.Id.developerModeSwitch, _controller.IsDeveloperMode, value => _controller.IsDeveloperMode = value);

            var themeRadioGroup = FindViewById<RadioGroup>(Resource.Id.themeRadioGroup);
            // As with the switches, the saved theme is checked before the handler is attached, so
            // this Check saves nothing.
            themeRadioGroup.Check(_controller.IsDarkMode ? Resource.Id.radioDark : Resource.Id.radioLight);
            themeRadioGroup.CheckedChange += ThemeRadioGroup_CheckedChange;

            FindViewById<TextView>(Resource.Id.versionText).Text = _controller.Version;
            FindViewById<TextView>(Resource.Id.apiUrlText).Text = _controller.ApiUrl;
            FindViewById<TextView>(Resource.Id.notificationTokenText).Text = _controller.NotificationToken;
        }

        private void BindSwitch(int switchId, bool value, Action<bool> save)
        {
            var settingSwitch = FindViewById<Switch>(switchId);
            settingSwitch.Checked = value;
            // Each toggle saves the new state first and then logs it, naming the switch by its
            // label text.
            settingSwitch.CheckedChange += (sender, e) =>
            {
                save(e.IsChecked);
                TorberoLogger.Log($"Settings {settingSwitch.Text} was switched", _controller.LogProperties);
            };
        }

        /// <summary>
        /// The new theme is saved and this screen is rebuilt with it.
        /// </summary>
        private void ThemeRadioGroup_CheckedChange(object sender, RadioGroup.CheckedChangeEventArgs e)
        {
            var isDarkMode = e.CheckedId == Resource.Id.radioDark;
            // Choosing the theme that is already saved does nothing. For example, switching from
            // Light to Dark saves true and rebuilds the screen; the rebuilt OnCreate then checks
            // Dark before the handler is attached, so no second rebuild follows.
            if (isDarkMode == _controller.IsDarkMode)
                return;

            _controller.IsDarkMode = isDarkMode;
            // Recreate runs OnCreate again, which reads the saved theme and applies it before the
            // layout is inflated.
            Recreate();
        }
    }
}
