/*
 * Runs the agent-choosing step of the first-run flow: a search bar, a list of agent suggestions
 * and continue and skip buttons. Focusing the search bar animates the root layout from the idle
 * constraints to the active ones, and losing focus with empty text animates it back. Each text
 * change calls UpdateSuggestions, which swaps the adapter's suggestion data and drops answers to
 * searches that have since been replaced. Tapping a suggestion stores it and asks for
 * confirmation. Confirming goes through the same handler as the continue button, which logs the
 * choice, hides the keyboard, sets the agent branding and raises ContinueEvent.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using TORBERO.Mobile.Droid.Tools;
using TORBERO.Mobile.Droid.Widget;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Models;
using TORBERO.Mobile.Shared.Resources;
using TORBERO.Mobile.Shared.Tools;
using System;
using System.Threading;
using AlertDialog = Android.App.AlertDialog;

namespace TORBERO.Mobile.Droid.Fragments
{
    public class FirstRunStep2Fragment : Fragment
    {
        /// <summary>
        /// Milliseconds to wait after hiding the soft keyboard before clearing the search bar's
        /// focus, on the delayed path in ClearSearchFocus.
        /// </summary>
        private const int KeyboardAnimationTime = 200;

        /// <summary>
        /// Constraints for the two arrangements of the same root layout, filled in OnCreateView;
        /// AnimateSwitchState applies one of them.
        /// </summary>
        private ConstraintSet _idle;
        private ConstraintSet _active;

        /// <summary>
        /// True while the search arrangement is shown; BackPressed uses it to decide whether to
        /// take the back press.
        /// </summary>
        private bool _isSearching;
        /// <summary>
        /// Text of the newest search request, so UpdateSuggestions can recognise answers that
        /// arrive after a newer search has started.
        /// </summary>
        private string _currentSearch;
        /// <summary>
        /// Suggestion last tapped in the list; ContinueButton_Click reads its ItemId for logging
        /// and branding.
        /// </summary>
        private Suggestion _currentSuggestion;

        /// <summary>
        /// Tracks whether the soft keyboard is showing, from layout changes of the root view.
        /// </summary>
        private KeyboardObserver _keyboardObserver;
        private IFirstRunController _controller;

        private AgentListAdapter _adapter;

        public Action<Suggestion> AgentSelected { get; set; }
        public EventHandler ContinueEvent { get; set; }
        public EventHandler SkipEvent { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            _isSearching = false;
            _idle = new ConstraintSet();
            _active = new ConstraintSet();
            _controller = ControllerFactory.Instance.CreateFirstRunController(EnvironmentType.Production);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var rootView = inflater.Inflate(Resource.Layout.first_run_step2_fragment, container, false);

            _keyboardObserver = new KeyboardObserver(rootView);
            // Registering the observer on the root's view tree keeps IsKeyboardVisible current for
            // the continue and up handlers.
            rootView.ViewTreeObserver.AddOnGlobalLayoutListener(_keyboardObserver);

            var continueButton = rootView.FindViewById<Button>(Resource.Id.continueButton);
            continueButton.Click += ContinueButton_Click;

            // GetCompoundDrawablesRelative has an entry for each side of the button, and sides
            // without an icon are null, so only the icons present are tinted white.
            foreach (var drawable in continueButton.GetCompoundDrawablesRelative())
            {
                if (drawable != null)
                    DrawableManager.SetColorFilter(drawable, Color.White);
            }

            var skipButton = rootView.FindViewById(Resource.Id.skipButton);
            skipButton.Click += SkipButton_Click;

            var upButton = rootView.FindViewById(Resource.Id.upButton);
            upButton.Click += UpButton_Click;

            var searchBar = rootView.FindViewById<EditText>(Resource.Id.searchBar);
            searchBar.FocusChange += SearchBar_FocusChange;
            searchBar.TextChanged += SearchBar_TextChanged;

            // _idle takes its constraints from the layout that was just inflated, so applying it
            // restores the starting look; _active takes positions from the second layout, which is
            // matched to these views by id.
            _idle.Clone(rootView.Context, Resource.Layout.first_run_step2_fragment);
            _active.Clone(rootView.Context, Resource.Layout.first_run_step2_part2_fragment);

            var agentListRecyclerView = rootView.FindViewById<RecyclerView>(Resource.Id.agentList);
            var layoutManager = new LinearLayoutManager(Context);
            agentListRecyclerView.SetLayoutManager(layoutManager);
            // SetAdapter finishes asynchronously, so the list has no adapter until the first
            // suggestions arrive, and until then UpdateSuggestions ignores typed text.
            SetAdapter(agentListRecyclerView);

            return rootView;
        }

        private async void SetAdapter(AndroidX.RecyclerView.Widget.RecyclerView recyclerView)
        {
            var suggestionHandler = await _controller.GetAgentSuggestions("");
            _adapter = new AgentListAdapter(suggestionHandler);
            _adapter.ItemClick += OnItemClick;
            recyclerView.SetAdapter(_adapter);
        }

        private void SkipButton_Click(object sender, EventArgs e)
        {
            SkipEvent?.Invoke(sender, e);
        }

        /// <summary>
        /// The suggestion is stored before the View check, so the choice is kept even when no
        /// dialog can be shown.
        /// </summary>
        private void OnItemClick(object sender, Suggestion suggestion)
        {
            _currentSuggestion = suggestion;
            if (View == null)
            {
                return;
            }

            var context = new ContextThemeWrapper(this.View.Context, Resource.Style.AlertDialogTheme);
            var builder = new AlertDialog.Builder(context);
            builder.SetMessage($"By tapping \"Continue\" you will assign {suggestion.Caption} as your Online Agent.");
            // Confirming runs the continue-button handler, which acts on the suggestion stored
            // above; Cancel only closes the dialog and leaves that suggestion stored.
            builder.SetPositiveButton("Continue", ContinueButton_Click);
            builder.SetNegativeButton("Cancel", (sender2, e) =>
            {
            });
            builder.Show();
        }

        private void ContinueButton_Click(object sender, EventArgs e)
        {
            var properties = _controller.LogProperties;
            // The chosen agent's id is added to the controller's log properties before the event
            // is logged.
            properties.Add("Agent Id", _currentSuggestion.ItemId.ToString());
            TorberoLogger.Log("First Run Agent was selected",properties);
            
            // The keyboard is hidden before the step ends so it is not left open over whatever
            // ContinueEvent brings up.
            if (_keyboardObserver.IsKeyboardVisible)
            {
                var imm = (InputMethodManager)Context.GetSystemService(Context.InputMethodService);
                imm.HideSoftInputFromWindow(View.WindowToken, 0);
            }
            
            // Branding is set before ContinueEvent is raised, so listeners run after the agent has
            // been applied.
            _controller.SetAgentBranding(_currentSuggestion.ItemId);
            ContinueEvent?.Invoke(sender, e);
            _isSearching = false;
        }

        /// <summary>
        /// Gaining focus always switches to the search arrangement; losing focus switches back only
        /// when the text is empty, so a typed query keeps the search arrangement and _isSearching
        /// stays true.
        /// </summary>
        private void SearchBar_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            var searchBar = sender as EditText;
            if (e.HasFocus)
            {
                var currentProperties = _controller.LogProperties;
                TorberoLogger.Log("First Run Agent search bar was clicked",currentProperties);
                
                AnimateSwitchState(_active);
                _isSearching = true;
            }
            else if (!e.HasFocus && string.IsNullOrEmpty(searchBar.Text))
            {
                AnimateSwitchState(_idle);
                _isSearching = false;
            }
        }
        
        private void SearchBar_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            // Every keystroke starts a request; stale answers are filtered out in
            // UpdateSuggestions.
            UpdateSuggestions(e.Text.ToString());
        }

        private void UpButton_Click(object sender, EventArgs e)
        {
            ClearSearchFocus(View);
        }

        /// <summary>
        /// Returns true when the back press was used to leave search mode, and false so the caller
        /// handles it otherwise.
        /// </summary>
        public bool BackPressed()
        {
            if (_isSearching)
            {
                ClearSearchFocus(View);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Emptying the text first fires TextChanged, which refreshes the list for the empty query,
        /// and makes the later focus loss meet the empty-text condition in SearchBar_FocusChange,
        /// so the idle arrangement returns.
        /// </summary>
        private void ClearSearchFocus(View view)
        {
            if (view != null)
            {
                var searchBar = view.FindViewById<EditText>(Resource.Id.searchBar);
                searchBar.Text = string.Empty;
            }

            // With the keyboard up, focus is cleared only after the keyboard is hidden and
            // KeyboardAnimationTime has passed, waiting on a pool thread; otherwise focus is
            // cleared at once.
            if (_keyboardObserver.IsKeyboardVisible)
            {
                var imm = (InputMethodManager)Context.GetSystemService(Context.InputMethodService);
                imm.HideSoftInputFromWindow(View.WindowToken, 0);
                ThreadPool.QueueUserWorkItem(o => ClearSearchFocusHelperDelayed());
            }
            else
            {
                ClearSearchFocusHelper();
            }
        }

        private void ClearSearchFocusHelperDelayed()
        {
            System.Threading.Thread.Sleep(KeyboardAnimationTime);
            // The wait runs on a pool thread, so the clear is posted back to the UI thread; if the
            // fragment is detached by then, Activity is null and nothing happens.
            Activity?.RunOnUiThread(() => ClearSearchFocusHelper());
        }

        private void ClearSearchFocusHelper()
        {
            // View is read again because it may have been destroyed during the delay.
            var view = View;
            if (view != null)
            {
                var searchBar = view.FindViewById<EditText>(Resource.Id.searchBar);
                searchBar.ClearFocus();
            }
        }

        /// <summary>
        /// BeginDelayedTransition records the current positions so that applying the constraints
        /// animates to the new ones; any exception is logged and shown as a toast instead of
        /// propagating, and the toast is skipped when the fragment has no Context.
        /// </summary>
        private void AnimateSwitchState(ConstraintSet constraintSet)
        {
            var root = View.FindViewById<ConstraintLayout>(Resource.Id.root);
            try
            {
                Android.Transitions.TransitionManager.BeginDelayedTransition(root);
                constraintSet.ApplyTo(root);
            }
            catch (Exception ex)
            {
                if (Context == null) return;
                Android.Util.Log.Error(Tag, $"Caught possible crash caused by {ex}");
                Toast.MakeText(Context, "An error has occured, please try again", ToastLength.Short).Show();
            }
        }

        public async void UpdateSuggestions(string search) 
        {
            // Searches typed before the adapter exists are dropped, not queued.
            if (_adapter == null)
            {
                return;
            }
            
            _currentSearch = search;
            try
            {
                var suggestionHandler = await _controller.GetAgentSuggestions(search);
                // Example: typing "ab" and then "abc" starts two requests; if "ab" finishes last,
                // _currentSearch already holds "abc", so the "ab" answer is discarded and the list
                // keeps the "abc" results.
                if (!_currentSearch.Equals(search))
                {
                    return;
                }
                
                // A null answer and a thrown exception both show the same connection toast and
                // keep the previous suggestions in the list.
                if (suggestionHandler == null)
                {
                    if (Context == null) return;
                    
                    Toast.MakeText(Context, "Could not retrieve search suggestions, please check your connection and try again", ToastLength.Long).Show();
                    return;
                }
                _adapter.SuggestionHandler = suggestionHandler;
                _adapter.NotifyDataSetChanged();
            }
            catch (System.Exception) 
            {
                if (Context == null) return;
                Toast.MakeText(Context, "Could not retrieve search suggestions, please check your connection and try again", ToastLength.Long).Show();
            }
        }
    }
}
