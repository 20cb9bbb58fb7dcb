/*
 * Lets the user choose between two brandings, local and Property Tracker, each shown as an image
 * and a name, and then saves the choice. The controller is created in OnCreate and supplies both
 * branding accounts. A click on either image or its row calls the matching Select method, and
 * UpdateUI then redraws both check marks from the controller's selected flags. The continue button
 * logs, saves the selection and finishes the hosting activity.
 */
using Android.Graphics;
using Android.Views;
using Android.OS;
using Android.Widget;
using AndroidX.Fragment.App;
using System;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Resources;
using TORBERO.Mobile.Shared.Tools;

namespace TORBERO.Mobile.Droid.Fragments
{
    public class DisambiguationFragment : Fragment
    {

        IPropertyTrackerController _controller;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Created before OnCreateView runs, because that method reads LocalBranding and
            // BrandingAccount from it.
            _controller = ControllerFactory.Instance.CreatePropertyTrackerController(EnvironmentType.Production);
        }

        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {

            var view = inflater.Inflate(Resource.Layout.disambiguation_fragment, container, false);

            // Setup Local Branding item

            var imageView = view.FindViewById<ImageView>(Resource.Id.LocalImageView);
            // The image and its whole row (wired below) share one handler, so a tap anywhere on
            // the row selects this branding.
            imageView.Click += LocalImageView_Click;

            var url = _controller.LocalBranding.ProfileImageUrl;
            // A null or empty URL skips loading and leaves the layout's own image in place.
            if (!string.IsNullOrEmpty(url))
            {
                Tools.DrawableManager.LoadImageUrl(imageView, url);
            }

            var nameView = view.FindViewById<TextView>(Resource.Id.LocalNameTextView);
            nameView.Text = _controller.LocalBranding.FullName;

            var root = view.FindViewById(Resource.Id.LocalBrandingRootView);
            root.Click += LocalImageView_Click;


            // Setup Property Tracker Branding

            var ptImageView = view.FindViewById<ImageView>(Resource.Id.PtImageView);
            ptImageView.Click += PtImageView_Click; ;

            var ptUrl = _controller.BrandingAccount.ProfileImageUrl;
            if (!string.IsNullOrEmpty(ptUrl))
            {
                Tools.DrawableManager.LoadImageUrl(ptImageView, ptUrl);
            }

            var ptNameView = view.FindViewById<TextView>(Resource.Id.PtNameTextView);
            ptNameView.Text = _controller.BrandingAccount.FullName;

            var ptRoot = view.FindViewById(Resource.Id.PtBrandingRootView);
            ptRoot.Click += PtImageView_Click;


            // Setup continue button

            var okButton = view.FindViewById<Button>(Resource.Id.DialogOkButton);
            okButton.Click += ContinueButton_Click;

            // The inflated view is passed in because Fragment.View is not set until this method
            // returns.
            UpdateUI(view);
            return view;
        }

        private void ContinueButton_Click(object sender, EventArgs e)
        {
            var logProperties = _controller.LogProperties;
            TorberoLogger.Log("Disambiguation Continue Button was clicked", logProperties);

            // The selection is persisted here, before the activity closes.
            _controller.SaveBrandingSelection();

            Activity.Finish();
        }

        private void PtImageView_Click(object sender, EventArgs e)
        {
            var logProperties = _controller.LogProperties;
            TorberoLogger.Log("Disambiguation Property Tracker Branding was clicked", logProperties);

            _controller.SelectPropertyTrackerBranding();

            // By now this.View is the fragment's created view, so the check marks are refreshed in
            // place after the selection changes.
            UpdateUI(this.View);
        }

        private void LocalImageView_Click(object sender, EventArgs e)
        {
            var logProperties = _controller.LogProperties;
            TorberoLogger.Log("Disambiguation Local Branding was clicked", logProperties);

            _controller.SelectLocalBranding();

            UpdateUI(this.View);
        }

        private void UpdateUI(Android.Views.View view)
        {
            // Each check is drawn from its own controller flag, so both marks follow whatever the
            // controller reports after a selection.
            var localCheckImageview = view.FindViewById<ImageView>(Resource.Id.LocalCheckImageView);
            var ptCheckImageview = view.FindViewById<ImageView>(Resource.Id.PtCheckImageView);

            Tools.DrawableManager.UpdateBrokerSelectionCheck(localCheckImageview, _controller.IsLocalBrandingSelected);
            Tools.DrawableManager.UpdateBrokerSelectionCheck(ptCheckImageview, _controller.IsPropertyTrackerBrandingSelected);
        }
    }
}
