/*
 * Hosts a CriteriaPanelFragment for editing search criteria and reports to the caller whether
 * anything changed. The theme comes from the criteria controller. On both the btn_Reset click and
 * the system back button, PrepareToClose reads the fragment's CriteriaChanged flag and sets
 * Result.Ok or Result.Canceled before the activity leaves. A caller that started it for a result
 * can use that to see whether the criteria were edited.
 */
#nullable disable
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using AndroidX.AppCompat.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.App;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using TORBERO.Mobile.Droid.Fragments;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Resources;
using TORBERO.Mobile.Shared.Tools;
using Android.Widget;

namespace TORBERO.Mobile.Droid
{
    [Activity(Label = "Criteria", ParentActivity = typeof(MainActivity))]
    [MetaData("android.support.PARENT_ACTIVITY", Value = ".MainActivity")]
    public class CriteriaActivity : FragmentActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            var userPreferences = ControllerFactory.Instance.CreateCriteriaController(EnvironmentType.Prod);
            var theme = userPreferences.IsDarkMode ? Resource.Style.AppThemeDark : Resource.Style.AppTheme;
            SetTheme(theme);

            SetContentView(Resource.Layout.fragment_container);

            FindViewById<TextView>(Resource.Id.title).Text = Resources.GetString(Resource.String.search_criteria);
                                   
            // Here btn_Reset serves as the up control, and its visibility is left as the layout
            // defines it.
            FindViewById(Resource.Id.btn_Reset).Click += UpIcon_Click;
            
            // A restored fragment is reused, so the CriteriaChanged flag is read from whichever
            // instance is in the container.
            var fragment = (CriteriaPanelFragment)SupportFragmentManager.FindFragmentById(Resource.Id.fragmentContainer);
            if (fragment == null)
            {
                fragment = new CriteriaPanelFragment();
                SupportFragmentManager.BeginTransaction().Add(Resource.Id.fragmentContainer, fragment).Commit();                
            }
        }

        private void UpIcon_Click(object sender, System.EventArgs e)
        {
            // The result has to be set before navigating away, because it is delivered once the
            // activity finishes.
            PrepareToClose();
            NavUtils.NavigateUpFromSameTask(this);
        }

        public override void OnBackPressed()
        {
            PrepareToClose();
            // Same order as the up path: SetResult runs before the default back handling closes
            // the activity.
            base.OnBackPressed();
        }

        /// <summary>
        /// When no fragment is passed, it is looked up in the container, so one must be present
        /// there.
        /// </summary>
        internal void PrepareToClose(CriteriaPanelFragment fragment = null)
        {
            if (fragment is null)
            {
                fragment = (CriteriaPanelFragment)SupportFragmentManager.FindFragmentById(Resource.Id.fragmentContainer);
            }

            // For example, if the user opens the panel and changes nothing, CriteriaChanged is
            // false and the caller receives Canceled.
            var result = fragment.CriteriaChanged ? Result.Ok : Result.Canceled;
            SetResult(result);
        }
    }
}
