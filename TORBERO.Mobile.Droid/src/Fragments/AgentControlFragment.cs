/*
 * Shows a card for the branding agent, with a photo and name taken from a CompatAccount. The whole
 * fragment view is hidden whenever draw mode is on or no agent is set. UpdateAgentInfo and the
 * IsDrawMode setter apply the same visibility rule, so they can be called in either order. Both do
 * nothing to the view until OnCreateView has built it. Taps on the photo or the contact group are
 * passed on through ContactClick.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Fragment.App;
using TORBERO.Mobile.Droid.Tools;
using TORBERO.Mobile.Shared.Models;

namespace TORBERO.Mobile.Droid.Fragments
{
    public  class AgentControlFragment : Fragment
    {
        /// <summary>
        /// Raised with the tapped view as sender; while it is null, taps do nothing.
        /// </summary>
        public EventHandler ContactClick { get; set; }

        private ConstraintSet _expanded;
        private ConstraintSet _collapsed;
        private bool _isExpanded;
        /// <summary>
        /// Set only by UpdateAgentInfo, true for a non-null account; together with _isDrawMode it
        /// decides whether the card is shown.
        /// </summary>
        private bool _isAgentSet;
        private bool _isDrawMode;

        private int _agentId;
        private string _agentAlias;

        /// <summary>
        /// Write-only. The flag is stored even before a view exists, so a later UpdateAgentInfo
        /// still hides the card if draw mode was switched on first.
        /// </summary>
        public bool IsDrawMode
        {
            set
            {
                _isDrawMode = value;
                if (View == null) return;
                if (_isDrawMode || !_isAgentSet)
                {
                    View.Visibility = ViewStates.Gone;
                }
                else
                {
                    View.Visibility = ViewStates.Visible;
                }
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Defaults that hold until an account or a draw-mode change arrives.
            _isExpanded = true;
            _isDrawMode = false;
            _isAgentSet = false;

            // Each ConstraintSet copies the constraints defined in the named layout resource.
            _expanded = new ConstraintSet();
            _expanded.Clone(Context, Resource.Layout.agent_control_fragment);

            _collapsed = new ConstraintSet();
            _collapsed.Clone(Context, Resource.Layout.agent_control_collapsed_fragment);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var root = inflater.Inflate(Resource.Layout.agent_control_fragment, container, false);

            // The photo and the contact group share one handler, so a tap on either raises
            // ContactClick.
            root.FindViewById<ImageView>(Resource.Id.agent_layout_photo).Click += ContactAgent_Click;
            root.FindViewById(Resource.Id.agent_layout_contact_group).Click += ContactAgent_Click;

            return root;
        }

        private void ContactAgent_Click(object sender, EventArgs e)
        {
            ContactClick?.Invoke(sender, e);
        }

        private void AgentPhoto_Click(object sender, EventArgs e)
        {
            ChangeControlState(!_isExpanded);
        }

        public void ChangeControlState(bool isExpanded)
        {
            if (View == null) return;
            // Only the detail group is shown or hidden; the card's own visibility is left alone.
            View.FindViewById(Resource.Id.agent_layout_detail_group).Visibility = isExpanded ? ViewStates.Visible : ViewStates.Gone;
        }

        public void UpdateAgentInfo(CompatAccount brandingAccount)
        {
            if (View == null) return;
            // A null account clears the flag and hides the card, and the previous photo and name
            // stay in their views.
            _isAgentSet = brandingAccount != null;

            if (_isDrawMode || !_isAgentSet)
            {
                View.Visibility = ViewStates.Gone;
                return;
            }

            var photo = View.FindViewById<ImageView>(Resource.Id.agent_layout_photo);

            // A null or empty profile URL shows the circle-cropped no-photo drawable instead.
            if (string.IsNullOrEmpty(brandingAccount.ProfileImageUrl))
                DrawableManager.LoadImageResourceCircleCropped(photo, Resource.Drawable.icon_no_photo_found);
            else
                DrawableManager.LoadImageUrlCircleCropped(photo, brandingAccount.ProfileImageUrl);

            View.FindViewById<TextView>(Resource.Id.agent_layout_name).Text = brandingAccount.FullName;
            // Id and alias are kept only in fields; the views show just the photo and the name.
            _agentId = brandingAccount.Id;
            _agentAlias = brandingAccount.Alias;
            View.Visibility = ViewStates.Visible;
        }
    }
}
