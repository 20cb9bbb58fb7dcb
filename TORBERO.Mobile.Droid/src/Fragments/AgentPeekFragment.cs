/*
 * Shows a small agent panel with call, message, email and profile rows. The agent is set later
 * through UpdateAgentInfo and the listing through the Listing property. OnCreateView creates a map
 * controller, a gesture detector that reports back to this fragment, and the row click handlers.
 * Touches on the panel pass from OnTouch to the detector: a downward fling raises
 * FlingDownGesture, and any other fling opens the profile as if its row were tapped. The message
 * and email rows add listing details only when Listing is set, and build the listing link from the
 * agent alias when an agent is known.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Android.Net;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Models;
using TORBERO.Mobile.Shared.Resources;
using TORBERO.Mobile.Shared.Tools;
using Uri = Android.Net.Uri;

namespace TORBERO.Mobile.Droid.Fragments
{
    public class AgentPeekFragment : Fragment, View.IOnTouchListener, GestureDetector.IOnGestureListener
    {
        #region Member Variables

        /// <summary>
        /// Supplies the stock results for the gestures this fragment does not handle itself.
        /// </summary>
        GestureDetector.SimpleOnGestureListener _simpleOnGestureListener;

        GestureDetector _gestureDetector;

        /// <summary>
        /// Set only by UpdateAgentInfo; the call and profile handlers read it without a null check,
        /// so they rely on an account having been supplied.
        /// </summary>
        CompatAccount _brandingAccount;

        IMapController _controller;
        #endregion

        #region Public Member Variables

        public CompatListing Listing { get; set; }

        /// <summary>
        /// Raised with the panel view as sender and null event args when the user flings downward.
        /// </summary>
        public EventHandler FlingDownGesture { get; set; }
        #endregion

        #region Override Member Functions
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.agent_peek_fragment, container, false);

            _controller = ControllerFactory.Instance.CreateMapController(EnvironmentType.Production);

            _simpleOnGestureListener = new GestureDetector.SimpleOnGestureListener();
            // The fragment itself is the listener, so OnDown and OnFling below receive the
            // detected gestures.
            _gestureDetector = new GestureDetector(view.Context, this);
            view.SetOnTouchListener(this);

            view.FindViewById(Resource.Id.agent_call_layout).Click += CallLayout_Click;
            view.FindViewById(Resource.Id.agent_message_layout).Click += MessageLayout_Click;
            view.FindViewById(Resource.Id.agent_email_layout).Click += EmailLayout_Click;
            view.FindViewById(Resource.Id.agent_profile_layout).Click += ProfileLayout_Click;

            return view;
        }

        /// <summary>
        /// Also called from OnFling with the fragment's View as sender, whose Context builds the
        /// intent.
        /// </summary>
        private void ProfileLayout_Click(object sender, EventArgs e)
        {
            var props = _controller.LogProperties;
            props.Add("Agent Id", _brandingAccount.Id.ToString());
            TorberoLogger.Log("Agent Peek Profile button was clicked", props);
            var intent = new Intent((sender as View).Context, typeof(AgentActivity));
            intent.PutExtra(AgentFragment.KeyId, _brandingAccount.Id);
            intent.PutExtra(AgentFragment.KeyAlias, _brandingAccount.Alias);
            StartActivity(intent);
        }

        private void EmailLayout_Click(object sender, EventArgs e)
        {
            var props = _controller.LogProperties;
            props.Add("Agent Id", _brandingAccount?.Id.ToString());
            TorberoLogger.Log("Agent Peek Email button was clicked", props);
            var emailIntent = new Intent(Intent.ActionSend);
            emailIntent.SetType("plain/text");
            // ExtraEmail takes an array; with no agent it holds a single null entry.
            emailIntent.PutExtra(Intent.ExtraEmail, new[] { _brandingAccount?.Email });
            if (Listing != null)
            {
                emailIntent.PutExtra(Intent.ExtraSubject, "Information regarding MLS Listing " + Listing.MlsId);
                // Without an agent the link uses the general host; with one it uses the agent's
                // alias as the subdomain.
                if (_brandingAccount == null)
                    emailIntent.PutExtra(Intent.ExtraText, $"Android App:\nhttps://www.realty.example/listing/{Listing.Id}");
                else
                    emailIntent.PutExtra(Intent.ExtraText, $"Android App:\nhttps://{_brandingAccount.Alias}.realty.example/listing/{Listing.Id}");
            }
            // The chooser lets the user pick which mail app handles the send intent.
            StartActivity(Intent.CreateChooser(emailIntent, ""));
        }

        private void MessageLayout_Click(object sender, EventArgs e)
        {
            var props = _controller.LogProperties;
            props.Add("Agent Id", _brandingAccount?.Id.ToString());
            TorberoLogger.Log("Agent Peek Message button was clicked", props);
            // Extras are added only with a listing, so without one the contact screen opens with
            // no prefilled body.
            var intent = new Intent((sender as View).Context, typeof(ContactActivity));
            if (Listing != null)
            {
                if (_brandingAccount == null)
                    intent.PutExtra("sms_body", $"Information regarding MLS Listing {Listing.MlsId}\n\nAndroid App:\nhttps://www.realty.example/listing/{Listing.Id}");
                else
                    intent.PutExtra("sms_body", $"Information regarding MLS Listing {Listing.MlsId}\n\nAndroid App:\nhttps://{_brandingAccount.Alias}.realty.example/listing/{Listing.Id}");

                intent.PutExtra("Listing Id", Listing.Id);
            }
            StartActivity(intent);
        }

        private void CallLayout_Click(object sender, EventArgs e)
        {
            var props = _controller.LogProperties;
            props.Add("Agent Id", _brandingAccount.Id.ToString());
            TorberoLogger.Log("Agent Peek Call button was clicked", props);
            // ActionDial opens the dialer with the number filled in; it does not place the call.
            Intent dialIntent = new Intent(Intent.ActionDial);
            dialIntent.SetData(Uri.Parse("tel:" + _brandingAccount.Phone));
            StartActivity(dialIntent);
        }
        #endregion

        #region Public Member Functions
        public void UpdateAgentInfo(CompatAccount brandingAccount)
        {
            // Returns before the view exists or after it is gone, and ignores a null account,
            // keeping any earlier one.
            if (View == null || brandingAccount == null)
            {
                return;
            }

            _brandingAccount = brandingAccount;

            View view = View;
            view.FindViewById<TextView>(Resource.Id.agent_name).Text = _brandingAccount.FullName;
            var call = view.FindViewById(Resource.Id.agent_call_layout);
            var email = view.FindViewById(Resource.Id.agent_email_layout);

            // The call and email rows are hidden each time an agent is applied.
            call.Visibility = ViewStates.Gone;
            email.Visibility = ViewStates.Gone;
        }
        #endregion


        #region Interface Functions

        public bool OnTouch(View v, MotionEvent e)
        {
            try
            {
                return _gestureDetector.OnTouchEvent(e);
            }
            catch(Exception exception)
            {
                // A detector exception is logged under the fragment Tag, and the touch is reported
                // as not consumed.
                Android.Util.Log.Error(Tag, $"Caught possible crash caused by {exception}");
                return false;
            }
        }

        /// <summary>
        /// Returning true claims the down event, so the following move and up events reach the
        /// detector and flings can be recognised.
        /// </summary>
        public bool OnDown(MotionEvent e)
        {
            return true;
        }

        public bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
        {
            // RawY grows downward, so a start above the end means a downward fling. Example: start
            // 300 and end 700 raises FlingDownGesture, while start 700 and end 300 opens the
            // profile, as do equal values.
            if (e1.RawY < e2.RawY)
            {
                FlingDownGesture?.Invoke(View, null);
            }
            else
            {
                ProfileLayout_Click(View, null);
            }
            return true;
        }

        public void OnLongPress(MotionEvent e)
        {
            _simpleOnGestureListener.OnLongPress(e);
        }

        public bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
        {
            return _simpleOnGestureListener.OnScroll(e1, e2, distanceX, distanceY);
        }

        public void OnShowPress(MotionEvent e)
        {
            _simpleOnGestureListener.OnShowPress(e);
        }

        public bool OnSingleTapUp(MotionEvent e)
        {
            return _simpleOnGestureListener.OnSingleTapUp(e);
        }

        #endregion
    }
}
