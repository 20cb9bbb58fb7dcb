/*
 * Hosts an AgentFragment in the shared fragment_container layout, choosing the dark or light theme
 * from the agent controller's preference before any view is inflated. The agent alias and numeric
 * id from the launching intent are copied into a bundle and handed to the fragment as its
 * arguments, whether the fragment is newly added or was restored by the fragment manager. The
 * fragment's back callback closes the activity.
 */
#nullable disable
using Android.Content;
using Android.Content.Res;
using Android.OS;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using TORBERO.Mobile.Droid.Fragments;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Resources;
using TORBERO.Mobile.Shared.Tools;
using Android.Widget;
using Android.Views;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace TORBERO.Mobile.Droid
{
    [Android.App.Activity(Label = "Agent Profile", ParentActivity = typeof(MainActivity))]
    [Android.App.MetaData("android.support.PARENT_ACTIVITY", Value = ".MainActivity")]
    public class AgentActivity : AppCompatActivity
    {
        /// <summary>
        /// Extra keys read from the launching intent; the same key strings are reused for the
        /// fragment's argument bundle.
        /// </summary>
        public const string KeyAlias = "AgentAlias";
        public const string KeyId = "AgentId";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            var userPreferences = ControllerFactory.Instance.CreateAgentController(EnvironmentType.Prod);
            var theme = userPreferences.IsDarkMode ? Resource.Style.AppThemeDark : Resource.Style.AppTheme;
            // The theme is applied before SetContentView so the inflated layout picks up the
            // chosen style.
            SetTheme(theme);

            SetContentView(Resource.Layout.fragment_container);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);            
            
            SupportActionBar?.SetDisplayHomeAsUpEnabled(true);
            // The built-in title is hidden because the layout's own title TextView shows the
            // screen name.
            SupportActionBar?.SetDisplayShowTitleEnabled(false);

            FindViewById<TextView>(Resource.Id.title).Text = Resources.GetString(Resource.String.text_agent);
            // The shared layout's btn_Reset view has no role on this screen, so it is removed from
            // layout.
            FindViewById(Resource.Id.btn_Reset).Visibility = ViewStates.Gone;
            var name = Intent.GetStringExtra(KeyAlias);
            // A caller that sets no id extra yields 0, which is passed on to the fragment
            // unchanged.
            var agentId = Intent.GetIntExtra(KeyId, 0);
            var args = new Bundle();
            args.PutString(KeyAlias, name);
            args.PutInt(KeyId, agentId);

            // After recreation the fragment manager restores the fragment into the container
            // itself, so looking it up first avoids adding a second copy.
            var fragment = (AgentFragment)SupportFragmentManager.FindFragmentById(Resource.Id.fragmentContainer);
            if (fragment == null)
            {
                fragment = new AgentFragment
                {
                    Arguments = args,
                    BackClicked = OnBackClicked
                };

                SupportFragmentManager
                    .BeginTransaction()
                    .Add(Resource.Id.fragmentContainer, fragment)
                    .Commit();
            }
            else
            {
                // The back callback is re-attached here, since a restored fragment has no
                // BackClicked of its own.
                fragment.Arguments = args;
                fragment.BackClicked = OnBackClicked;
            }
        }

        private void OnBackClicked()
        {
            Finish();
        }
    }
}
