/*
 * Shows one agent's profile. OnCreateView inflates the layout, reads an alias and an id from the
 * fragment arguments and gets an agent controller. It then wires the social icons, the message
 * button and the connect switch, and starts LoadAgent. LoadAgent awaits the account by alias,
 * falls back to the id, and then either fills the views or shows a dialog. That dialog's Retry
 * reruns the load and its Go Back raises BackClicked. The controller holds the shared state: its
 * Account supplies the link every icon handler opens, and its IsMyAgent flag sets both the switch
 * label and the message button text.
 */
using Android.OS;
using Android.Views;
using Android.Net;
using Android.Widget;
using System;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Resources;
using Android.Content;
using TORBERO.Mobile.Shared;
using AndroidX.Fragment.App;
using TORBERO.Mobile.Droid.Tools;
using Android.Text;
using Android.Text.Method;
using TORBERO.Mobile.Shared.Models;
using TORBERO.Mobile.Shared.Tools;
using Uri = Android.Net.Uri;

namespace TORBERO.Mobile.Droid.Fragments
{
    public class AgentFragment : Fragment
    {
        #region Constants

        /// <summary>
        /// Toast text shown by any social icon handler when reading, parsing or opening its link
        /// throws.
        /// </summary>
        public const string MessageInvalidLink = "Link is invalid, please try again another time";

        /// <summary>
        /// Argument key for the agent alias; AgentPeekFragment uses this key and KeyId as intent
        /// extras when it opens AgentActivity.
        /// </summary>
        public const string KeyAlias = "AgentAlias";

        public const string KeyId = "AgentId";
        #endregion

        IAgentController _controller;

        string _agentAlias;

        /// <summary>
        /// Agent id read from the arguments; 0 is what GetInt returns for a missing key, and
        /// LoadAgent treats it as no id and skips the id lookup.
        /// </summary>
        int _agentId;

        /// <summary>
        /// Raised by the Go Back button of the load-failure dialog; when unset, the
        /// null-conditional call makes that button do nothing further.
        /// </summary>
        public Action BackClicked { get; set; }


        #region Override Member Functions
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.agent_fragment, container, false);

            // Arguments is dereferenced without a check, so it must be set before the view is
            // created; a missing alias reads as null, and LoadAgent then skips the alias lookup.
            _agentAlias = Arguments.GetString(KeyAlias);
            _agentId = Arguments.GetInt(KeyId);

            // A new controller is created on each view creation, and the account and IsMyAgent
            // state it gathers while loading is what the click handlers later read.
            _controller = ControllerFactory.Instance.CreateAgentController(EnvironmentType.Production);

            //Social Icons
            view.FindViewById<ImageView>(Resource.Id.agent_facebook_icon).Click += FacebookIcon_Click;
            view.FindViewById<ImageView>(Resource.Id.agent_youtube_icon).Click += YoutubeIcon_Click;
            view.FindViewById<ImageView>(Resource.Id.agent_twitter_icon).Click += TwitterIcon_Click;
            view.FindViewById<ImageView>(Resource.Id.agent_linkedin_icon).Click += LinkedinIcon_Click;
            view.FindViewById<ImageView>(Resource.Id.agent_google_icon).Click += GoogleIcon_Click;
            view.FindViewById<ImageView>(Resource.Id.agent_tumblr_icon).Click += TumblrIcon_Click;
            view.FindViewById<ImageView>(Resource.Id.agent_instagram_icon).Click += InstagramIcon_Click;

            //Message
            var messageButton = view.FindViewById<Button>(Resource.Id.agent_message_button);
            messageButton.Click += MessageButton_Click;
            // The button starts hidden; its text is set from IsMyAgent at the end of a successful
            // LoadAgent.
            messageButton.Visibility = ViewStates.Gone;

            //Connected Switch
            Switch connectedSwitch = view.FindViewById<Switch>(Resource.Id.agent_connect_switch);
            // The handler is attached before LoadAgent sets Checked, so that programmatic set
            // raises it whenever the value changes; it then reassigns the same IsMyAgent value and
            // logs.
            connectedSwitch.CheckedChange += ConnectedSwitch_CheckedChange;

            // LoadAgent is async void, so the view is returned at once while the account loads;
            // LoadAgent hides the loading spinner only after it fills the views.
            LoadAgent(view);
            return view;
        }

        /// <summary>
        /// All seven icon handlers follow one pattern: log the click with the controller's
        /// properties, parse that network's URL from the account and start a view intent so the
        /// system picks an app or browser. Anything thrown inside the try, such as a null Account
        /// or no activity able to handle the URI, ends in the invalid-link toast.
        /// </summary>
        private void TumblrIcon_Click(object sender, EventArgs e)
        {
            var props = _controller.LogProperties;
            TorberoLogger.Log("Agent Tumblr Icon was clicked", props);
            // sender is the tapped icon, and its Context is what the toast in the catch block
            // uses.
            View imageView = sender as View;
            try
            {
                var uri = Uri.Parse(_controller.Account.TumblrUrl);
                var intent = new Intent(Intent.ActionView, uri);
                StartActivity(intent);
            }
            catch (Exception)
            {
                Toast.MakeText(imageView.Context, MessageInvalidLink, ToastLength.Long).Show();
            }
        }
        private void GoogleIcon_Click(object sender, EventArgs e)
        {
            var props = _controller.LogProperties;
            TorberoLogger.Log("Agent Google Icon was clicked", props);
            View imageView = sender as View;
            try
            {
                var uri = Uri.Parse(_controller.Account.GoogleUrl);
                var intent = new Intent(Intent.ActionView, uri);
                StartActivity(intent);
            }
            catch (Exception)
            {
                Toast.MakeText(imageView.Context, MessageInvalidLink, ToastLength.Long).Show();
            }
        }
        private void LinkedinIcon_Click(object sender, EventArgs e)
        {
            var props = _controller.LogProperties;
            TorberoLogger.Log("Agent LinkedIn Icon was clicked", props);
            View imageView = sender as View;
            try
            {
                var uri = Uri.Parse(_controller.Account.LinkedInUrl);
                var intent = new Intent(Intent.ActionView, uri);
                StartActivity(intent);
            }
            catch (Exception)
            {
                Toast.MakeText(imageView.Context, MessageInvalidLink, ToastLength.Long).Show();
            }
        }
        private void YoutubeIcon_Click(object sender, EventArgs e)
        {
            var props = _controller.LogProperties;
            TorberoLogger.Log("Agent Youtube Icon was clicked", props);
            View imageView = sender as View;
            try
            {
                var uri = Uri.Parse(_controller.Account.YoutubeUrl);
                var intent = new Intent(Intent.ActionView, uri);
                StartActivity(intent);
            }
            catch (Exception)
            {
                Toast.MakeText(imageView.Context, MessageInvalidLink, ToastLength.Long).Show();
            }
        }
        private void InstagramIcon_Click(object sender, EventArgs e)
        {
            var props = _controller.LogProperties;
            TorberoLogger.Log("Agent Instagram Icon was clicked", props);
            View imageView = sender as View;
            try
            {
                var uri = Uri.Parse(_controller.Account.InstagramUrl);
                var intent = new Intent(Intent.ActionView, uri);
                StartActivity(intent);
            }
            catch (Exception)
            {
                Toast.MakeText(imageView.Context, MessageInvalidLink, ToastLength.Long).Show();
            }
        }
        private void TwitterIcon_Click(object sender, EventArgs e)
        {
            var props = _controller.LogProperties;
            TorberoLogger.Log("Agent Twitter Icon was clicked", props);
            View imageView = sender as View;
            try
            {
                var uri = Uri.Parse(_controller.Account.TwitterUrl);
                var intent = new Intent(Intent.ActionView, uri);
                StartActivity(intent);
            }
            catch (Exception)
            {
                Toast.MakeText(imageView.Context, MessageInvalidLink, ToastLength.Long).Show();
            }
        }
        private void FacebookIcon_Click(object sender, EventArgs e)
        {
            var props = _controller.LogProperties;
            TorberoLogger.Log("Agent Facebook Icon was clicked", props);
            View imageView = sender as View;
            try
            {
                var uri = Uri.Parse(_controller.Account.FacebookUrl);
                var intent = new Intent(Intent.ActionView, uri);
                StartActivity(intent);
            }
            catch(Exception)
            {
                Toast.MakeText(imageView.Context, MessageInvalidLink, ToastLength.Long).Show();
            }
        }

        /// <summary>
        /// Runs on user toggles and also when LoadAgent sets Checked programmatically.
        /// </summary>
        private void ConnectedSwitch_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            // Toggles made before an account has loaded are ignored, leaving IsMyAgent and the
            // label unchanged.
            if(_controller.Account == null)
            {
                return;
            }
            var props = _controller.LogProperties;
            // The new state is added to the controller's log properties so the log entry records
            // it.
            props.Add("Value set to", e.IsChecked.ToString());
            TorberoLogger.Log("Work with me was switched", props);
            _controller.IsMyAgent = e.IsChecked;
            Switch sw = (Switch)sender;
            // Advisor accounts get the teams wording for the not-connected label, and any other
            // type gets the plain wording; a connected state shows the connected label whatever
            // the type. Example: Advisor, unchecked gives switch_not_connected_teams.
            var other = _controller.Account.Type == CompatAccount.AccountType.Advisor ?
                Context.GetString(Resource.String.switch_not_connected_teams) :
                Context.GetString(Resource.String.switch_not_connected);
            sw.Text = _controller.IsMyAgent ?
                Context.GetString(Resource.String.switch_connected) :
                other;
        }

        void MessageButton_Click(object sender, EventArgs e)
        {
            // Flips IsMyAgent, then refreshes the label from the new value through the fragment's
            // View property, since the handler receives no view of its own.
            _controller.IsMyAgent = !_controller.IsMyAgent;
            UpdateWorkwithMeButton(View);
        }

        void UpdateWorkwithMeButton(View view)
        {
            var button = view.FindViewById<Button>(Resource.Id.agent_message_button);

            if (_controller.IsMyAgent)
                button.Text = "Stop working with me";
            else
                button.Text = "Work with me";
        }

        /// <summary>
        /// Can run more than once: from OnCreateView and from Retry, each time filling the view it
        /// is passed.
        /// </summary>
        public async void LoadAgent(View view)
        {
            // Lookup order is alias first, then id only if Account is still null. Example: alias
            // empty and id 42 runs only LoadAccount(42); an alias that finds an account skips the
            // id.
            if (!string.IsNullOrEmpty(_agentAlias))
            {
                await _controller.LoadAccount(_agentAlias);
            }
            if (_controller.Account == null
                && _agentId != 0)
            {
                await _controller.LoadAccount(_agentId);
            }

            // The fragment may have been detached while the account was loading.
            if (Context == null)
            {
                return;
            }

            var account = _controller.Account;

            // Neither lookup produced an account, so the views are left unfilled and the spinner
            // untouched while the dialog offers Retry or Go Back.
            if (account == null)
            {
                // The ContextThemeWrapper applies the app's alert dialog style to the builder.
                var build = new AndroidX.AppCompat.App.AlertDialog.Builder(new ContextThemeWrapper(view.Context, Resource.Style.AlertDialogTheme));
                build.SetTitle("Unable to load agent account");
                build.SetPositiveButton("Retry", Retry);
                build.SetNegativeButton("Go Back", GoBack);
                build.Show();
                return;
            }

            var image = view.FindViewById<ImageView>(Resource.Id.agent_image);
            if (!string.IsNullOrEmpty(account.ProfileImageUrl))
            {
                DrawableManager.LoadImageUrl(image, account.ProfileImageUrl);
            }
            // The image view is shown even without a profile URL, keeping whatever the layout
            // supplies.
            image.Visibility = ViewStates.Visible;

            //Contact Info
            view.FindViewById<TextView>(Resource.Id.agent_name).Text = account.FullName;
            view.FindViewById<TextView>(Resource.Id.agent_title).Text = account.Title;
            view.FindViewById<TextView>(Resource.Id.agent_tag_line).Text = account.TagLine;
            view.FindViewById<TextView>(Resource.Id.agent_office_name).Text = account.OfficeName;
            view.FindViewById<TextView>(Resource.Id.agent_phone).Text = account.Phone;
            view.FindViewById<TextView>(Resource.Id.agent_email).Text = account.Email;

            //Social
            view.FindViewById<ImageView>(Resource.Id.agent_facebook_icon).Visibility = string.IsNullOrEmpty(account.FacebookUrl) ?
                ViewStates.Gone : 
                ViewStates.Visible;
            // This social icon, the one above and those below are each hidden when their URL is
            // null or empty, so a click handler is reachable only for links the loaded account
            // holds.
            view.FindViewById<ImageView>(Resource.Id.agent_youtube_icon).Visibility = string.IsNullOrEmpty(account.YoutubeUrl) ?
                ViewStates.Gone :
                ViewStates.Visible;
            view.FindViewById<ImageView>(Resource.Id.agent_twitter_icon).Visibility = string.IsNullOrEmpty(account.TwitterUrl) ?
                ViewStates.Gone :
                ViewStates.Visible;
            view.FindViewById<ImageView>(Resource.Id.agent_linkedin_icon).Visibility = string.IsNullOrEmpty(account.LinkedInUrl) ?
                ViewStates.Gone :
                ViewStates.Visible;
            view.FindViewById<ImageView>(Resource.Id.agent_google_icon).Visibility = string.IsNullOrEmpty(account.GoogleUrl) ?
                ViewStates.Gone :
                ViewStates.Visible;
            view.FindViewById<ImageView>(Resource.Id.agent_tumblr_icon).Visibility = string.IsNullOrEmpty(account.TumblrUrl) ?
                ViewStates.Gone :
                ViewStates.Visible;
            view.FindViewById<ImageView>(Resource.Id.agent_instagram_icon).Visibility = string.IsNullOrEmpty(account.InstagramUrl) ?
                ViewStates.Gone :
                ViewStates.Visible;

            //Connect
            view.FindViewById(Resource.Id.agent_connect_layout).Visibility = ViewStates.Visible;

            //Languages
            var languageLayout = view.FindViewById(Resource.Id.agent_languages_layout);
            // Languages, designations and resources each hide their whole layout when empty, not
            // just the text view.
            if (string.IsNullOrEmpty(account.Languages))
            {
                languageLayout.Visibility = ViewStates.Gone;
            }
            else
            {
                view.FindViewById<TextView>(Resource.Id.agent_languages).Text = account.Languages;
                languageLayout.Visibility = ViewStates.Visible;
            }

            //Designations
            var desginationsLayout = view.FindViewById(Resource.Id.agent_designations_layout);
            if (string.IsNullOrEmpty(account.Designations))
            {
                desginationsLayout.Visibility = ViewStates.Gone;
            }
            else
            {
                view.FindViewById<TextView>(Resource.Id.agent_designations).Text = account.Designations;
                desginationsLayout.Visibility = ViewStates.Visible;
            }

            //Resources
            var resourcesLayout = view.FindViewById(Resource.Id.agent_resources_layout);
            if (string.IsNullOrEmpty(account.Resources))
            {
                resourcesLayout.Visibility = ViewStates.Gone;
            }
            else
            {
                var sv = view.FindViewById<TextView>(Resource.Id.agent_resources);
                // Resources holds HTML; FromHtml keeps its links as spans, and LinkMovementMethod
                // makes them tappable.
                var formattedCaption = FromHtml(account.Resources);
                sv.TextFormatted = formattedCaption;
                sv.MovementMethod = LinkMovementMethod.Instance;

                resourcesLayout.Visibility = ViewStates.Visible;
            }

            Switch connectedSwitch = view.FindViewById<Switch>(Resource.Id.agent_connect_switch);
            // Setting Checked here raises ConnectedSwitch_CheckedChange if the value changes;
            // Account is already non-null, so the handler runs in full.
            connectedSwitch.Checked = _controller.IsMyAgent;
            // Same label rule as the switch handler, applied once for the loaded state.
            var connectedSwitchText = _controller.Account.Type == CompatAccount.AccountType.Advisor ? 
                Context.GetString(Resource.String.switch_not_connected_teams) :
                Context.GetString(Resource.String.switch_not_connected);
            connectedSwitch.Text = _controller.IsMyAgent ?
                Context.GetString(Resource.String.switch_connected) :
                connectedSwitchText;
            // ShowConnectedSwitch decides whether the switch appears at all; its label is set
            // either way.
            connectedSwitch.Visibility = _controller.ShowConnectedSwitch ? ViewStates.Visible : ViewStates.Gone;

            UpdateWorkwithMeButton(view);

            // Hidden only on this success path, after every section is filled.
            view.FindViewById(Resource.Id.agent_loading_spinner).Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Passes the fragment's current View, not the view the failed load was given.
        /// </summary>
        private void Retry(object sender, Android.Content.DialogClickEventArgs arg)
        {
            LoadAgent(View);
        }

        private void GoBack(object sender, Android.Content.DialogClickEventArgs arg)
        {
            BackClicked?.Invoke();
        }
        #endregion

        #region Private Member Functions

        /// <summary>
        /// Html.FromHtml with a mode flag exists from API 24 (N); older devices use the
        /// single-argument overload, which behaves like legacy mode.
        /// </summary>
        private Android.Text.ISpanned FromHtml(string html)
        {
            if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
                return Android.Text.Html.FromHtml(html, FromHtmlOptions.ModeLegacy);

            return Android.Text.Html.FromHtml(html);
        }

        #endregion

    }
}
