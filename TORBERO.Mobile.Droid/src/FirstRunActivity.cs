/*
 * Walks a new user through up to four onboarding steps. Each step is a fragment in its own
 * container view in the first_run layout, and moving between steps only changes which container is
 * visible. _step indexes _containerList. GoToNextStep hides the current container, advances, and
 * skips index 1 when the controller reports IsBranded and index 2 when it reports
 * IsLoggedInPropertyTracker. It then shows the new container, or opens MainActivity after the last
 * one. Skip asks for confirmation first, and the step-two fragment gets the first chance to handle
 * back.
 */
#nullable disable
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using TORBERO.Mobile.Droid.Fragments;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Models;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Resources;
using TORBERO.Mobile.Shared.Tools;
using System;
using System.Collections.Generic;
using AndroidX.Fragment.App;
using Android.Runtime;
using Android.Widget;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;

namespace TORBERO.Mobile.Droid
{
    [Activity(Label = "First Run")]
    public class FirstRunActivity : FragmentActivity
    {
        /// <summary>
        /// A zero-based index into _containerList, reset to 0 on every OnCreate. Log messages print
        /// _step + 1 as a one-based step number.
        /// </summary>
        private int _step;
        private IList<View> _containerList;
        /// <summary>
        /// Kept in a field because OnBackPressed asks this fragment to handle back before the
        /// activity does.
        /// </summary>
        private FirstRunStep2Fragment _step2Fragment;
        private IFirstRunController _controller;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Always uses the light theme, unlike the other screens, which read a dark-mode
            // preference.
            SetTheme(Resource.Style.AppTheme);
            SetContentView(Resource.Layout.first_run);
            _controller = ControllerFactory.Instance.CreateFirstRunController(EnvironmentType.Prod);
            _step = 0;
            // List order fixes step order: index 0 to 3 maps to containers 1 to 4.
            _containerList = new List<View>
            {
                FindViewById(Resource.Id.fragment_container1),
                FindViewById(Resource.Id.fragment_container2),
                FindViewById(Resource.Id.fragment_container3),
                FindViewById(Resource.Id.fragment_container4)
            };

            var fragment1 = (FirstRunStep1Fragment)SupportFragmentManager.FindFragmentById(Resource.Id.fragment_container1);
            if (fragment1 == null)
            {
                fragment1 = new FirstRunStep1Fragment();
                SupportFragmentManager
                    .BeginTransaction()
                    .Add(Resource.Id.fragment_container1, fragment1)
                    .Commit();
            }

            // Callbacks are assigned after the null check so restored fragments are rewired to
            // this activity instance as well.
            fragment1.ContinueEvent = Continue_Click;
            fragment1.SkipEvent = SkipButton_Click;

            _step2Fragment = (FirstRunStep2Fragment)SupportFragmentManager.FindFragmentById(Resource.Id.fragment_container2);
            if (_step2Fragment == null)
            {
                _step2Fragment = new FirstRunStep2Fragment();
                SupportFragmentManager
                    .BeginTransaction()
                    .Add(Resource.Id.fragment_container2, _step2Fragment)
                    .Commit();
            }

            _step2Fragment.ContinueEvent = Continue_Click;
            _step2Fragment.SkipEvent = SkipButton_Click;

            var fragment3 = (FirstRunStep3Fragment)SupportFragmentManager.FindFragmentById(Resource.Id.fragment_container3);
            if (fragment3 == null)
            {
                fragment3 = new FirstRunStep3Fragment();
                SupportFragmentManager
                    .BeginTransaction()
                    .Add(Resource.Id.fragment_container3, fragment3)
                    .Commit();
            }

            fragment3.ContinueEvent = Continue_Click;
            fragment3.SkipEvent = SkipButton_Click;

            var fragment4 = (FirstRunStep4Fragment)SupportFragmentManager.FindFragmentById(Resource.Id.fragment_container4);
            if (fragment4 == null)
            {
                fragment4 = new FirstRunStep4Fragment();
                SupportFragmentManager
                    .BeginTransaction()
                    .Add(Resource.Id.fragment_container4, fragment4)
                    .Commit();
            }

            // The last step gets only a continue handler and no skip handler.
            fragment4.ContinueEvent = Continue_Click;
        }

        protected override void OnResume()
        {
            base.OnResume();

            // If the controller reports a property-tracker login by the time the activity resumes
            // on index 2, that step is passed automatically.
            if (_step == 2 && _controller.IsLoggedInPropertyTracker)
            {
                GoToNextStep();
            }
        }

        private void Continue_Click(object sender, EventArgs e)
        {
            var properties = _controller.LogProperties;
            TorberoLogger.Log($"First Run Continue button was clicked at Step {_step+1}", properties);
            GoToNextStep();
        }

        private void GoToNextStep()
        {
            // Advances only while a next container exists. With four containers, from _step 3 the
            // test 4 > 4 fails and onboarding ends in GoToMain.
            if (_containerList.Count > _step + 1)
            {
                _containerList[_step].Visibility = ViewStates.Gone;

                _step++;
                // The two skip checks run in sequence, so one call can pass both. For example,
                // from 0 with both flags set, _step goes 1, 2, 3 and container 4 is shown. The
                // index never passes 3, because the guard above requires _step + 1 < 4.
                if (_step == 1 && _controller.IsBranded)
                {
                    _step++;
                }
                if (_step == 2 && _controller.IsLoggedInPropertyTracker)
                {
                    _step++;
                }

                // Only the newly reached container is made visible, and the one just left was
                // hidden above.
                _containerList[_step].Visibility = ViewStates.Visible;
            }
            else
            {
                GoToMain();
            }
        }

        private void SkipButton_Click(object sender, EventArgs e)
        {
            var properties = _controller.LogProperties;
            TorberoLogger.Log($"First Run Skip button was clicked at Step {_step + 1}", properties);
            var message = _controller.SkipDialog;
            // The dialog is styled through a ContextThemeWrapper, and its title and text come from
            // the controller's SkipDialog.
            var builder = new AlertDialog.Builder(new ContextThemeWrapper(this, Resource.Style.AlertDialogTheme));
            builder.SetTitle(message.Title);
            builder.SetMessage(message.Message);
            // "Yes" leaves onboarding for the main screen. "No" only logs, leaving the current
            // step as it was.
            builder.SetPositiveButton("Yes", SkipPositiveButton_Click);
            builder.SetNegativeButton("No", SkipNegativeButton_Click);
            builder.Show();
        }

        private void SkipPositiveButton_Click(object sender, EventArgs e)
        {
            var properties = _controller.LogProperties;
            TorberoLogger.Log($"First Run Skip Yes button was clicked at Step {_step + 1}", properties);
            GoToMain();
        }

        private void SkipNegativeButton_Click(object sender, DialogClickEventArgs e)
        {
            var properties = _controller.LogProperties;
            TorberoLogger.Log($"First Run Skip No button was clicked at Step {_step + 1}", properties);
        }

        private void GoToMain()
        {
            var intent = new Intent(this, typeof(MainActivity));
            StartActivity(intent);
            // Finishing here keeps back navigation from MainActivity from returning to onboarding.
            Finish();
        }

        public override void OnBackPressed()
        {
            var properties = _controller.LogProperties;
            TorberoLogger.Log($"First Run Back button was clicked at Step {_step + 1}", properties);
            // The step-two fragment is asked on every back press, whatever the current step. True
            // means it consumed the press and the activity stays; otherwise default handling
            // applies.
            if (_step2Fragment.BackPressed())
            {
                return;
            }
            base.OnBackPressed();
        }
    }
}
