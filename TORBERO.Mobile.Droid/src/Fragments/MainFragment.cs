using System;
using System.Collections.Generic;

using Android.OS;
using Android.Content;
using Android.Graphics;
using Android.Transitions;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

using AndroidX.ConstraintLayout.Widget;
using AndroidX.Fragment.App;

using TORBERO.Mobile.Droid.Tools;
using TORBERO.Mobile.Droid.Widget;

using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Models;
using TORBERO.Mobile.Shared.Resources;
using TORBERO.Mobile.Shared.Tools;
using static TORBERO.Mobile.Shared.Models.Suggestion;

namespace TORBERO.Mobile.Droid.Fragments
{
    public class MainFragment : Fragment, Transition.ITransitionListener
    {
        /// <summary>
        /// Milliseconds slept on a pool thread before animating when the soft keyboard was visible
        /// at the moment of a state change.
        /// </summary>
        private const int KeyboardAnimationTime = 200;

        /// <summary>
        /// Argument key for the starting state, read with GetInt in OnCreateView; the value -1
        /// keeps whatever state the controller already holds.
        /// </summary>
        public const string KeyStartScreen = "Start screen key";

        /// <summary>
        /// Each value doubles as an index into _resourceShortcut, _screenTypeShortcut and
        /// _constraintSets, so the numbering must stay dense from 0 and match those arrays.
        /// </summary>
        public enum ConstraintStates
        {
            Intro = 0,
            /// <summary>
            /// Broker gets no layout and no ScreenType in OnCreate, so its slot in each lookup
            /// array keeps its default value.
            /// </summary>
            Broker = 1,
            Map = 2,
            Peek = 3,
            AgentPeek = 4,
            SortPeek = 5,
            List = 6,
            Search = 7,
        }

        /// <summary>
        /// Layout resource id per state, indexed by the ConstraintStates value; 0 means no layout
        /// was assigned.
        /// </summary>
        private int[] _resourceShortcut;
        /// <summary>
        /// Maps each ConstraintStates index to the controller's ScreenType; the CurrentState getter
        /// searches it in reverse to turn a ScreenType back into a state.
        /// </summary>
        private ScreenType[] _screenTypeShortcut;
        /// <summary>
        /// One ConstraintSet per state, cloned from the matching layout and applied to
        /// mainContainer to switch screens.
        /// </summary>
        private ConstraintSet[] _constraintSets;
        /// <summary>
        /// States left by GoToState, most recent on top; GoToPrevState pops them, and an empty
        /// stack means back navigation is not handled here.
        /// </summary>
        private Stack<ConstraintStates> _stateHistory;
        /// <summary>
        /// Installed as a global layout listener on the root view; its IsKeyboardVisible flag
        /// decides whether a state change first waits for the keyboard to close.
        /// </summary>
        private KeyboardObserver _keyboardObserver;

        private PersistentSearchFragment _persistentSearchFragment;
        private CriteriaBarFragment _criteriaBarFragment;
        private CustomMapFragment _mapFragment;
        private AgentControlFragment _agentControlFragment;
        private AgentPeekFragment _agentPeekFragment;
        private PeekPropertyFragment _peekPropertyFragment;
        private ListViewFragment _listViewFragment;
        private SortPeekFragment _sortPeekFragment;

        /// <summary>
        /// Specify an action to run after the current transition has finished.
        /// </summary>
        private Action _afterTransition;

        /// <summary>
        /// Theme colorOnBackground, read in OnCreateView before the first UpdateMenuIcon call so
        /// non-Intro states tint the menu icon with it.
        /// </summary>
        private Color _colorOnBackground;
        /// <summary>
        /// Reads and writes go through the controller, so the fragment stores no state of its own;
        /// the getter returns the position of the controller's ScreenType in _screenTypeShortcut.
        /// </summary>
        public ConstraintStates CurrentState
        {
            get { return (ConstraintStates)Array.IndexOf(_screenTypeShortcut, _controller.CurrentState); }
            set { _controller.CurrentState = _screenTypeShortcut[(int)value]; }
        }
        
        /// <summary>
        /// State that OnUpPressed falls back to when the history is empty: Map if the controller
        /// starts with search, otherwise Intro.
        /// </summary>
        public ConstraintStates HomeState
        {
            get
            {
                if (_controller.IsSearchOnStartUp) return ConstraintStates.Map;
                else return ConstraintStates.Intro;
            }
        }

        /// <summary>
        /// Created in OnCreate from the factory; it holds the current ScreenType, logging
        /// properties, saved searches and branding used throughout.
        /// </summary>
        private IMainController _controller;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            _controller = ControllerFactory.Instance.CreateMainController();
            // Sizes every lookup array by the enum's value count, eight here, so a new enum value
            // gets a slot automatically but still needs its own assignments below.
            int constraintStatesCount = Enum.GetValues(typeof(ConstraintStates)).Length;
            _resourceShortcut = new int[constraintStatesCount];
            _resourceShortcut[(int)ConstraintStates.Intro] = Resource.Layout.main_fragment_intro;
            _resourceShortcut[(int)ConstraintStates.Search] = Resource.Layout.main_fragment_search;
            _resourceShortcut[(int)ConstraintStates.List] = Resource.Layout.main_fragment_list;
            _resourceShortcut[(int)ConstraintStates.Map] = Resource.Layout.main_fragment_map;
            _resourceShortcut[(int)ConstraintStates.Peek] = Resource.Layout.main_fragment_peek;
            _resourceShortcut[(int)ConstraintStates.AgentPeek] = Resource.Layout.main_fragment_agent_peek;
            _resourceShortcut[(int)ConstraintStates.SortPeek] = Resource.Layout.main_fragment_sort_peek;
            _screenTypeShortcut = new ScreenType[constraintStatesCount];
            _screenTypeShortcut[(int)ConstraintStates.Intro] = ScreenType.Intro;
            _screenTypeShortcut[(int)ConstraintStates.Search] = ScreenType.Search;
            _screenTypeShortcut[(int)ConstraintStates.List] = ScreenType.List;
            _screenTypeShortcut[(int)ConstraintStates.Map] = ScreenType.Map;
            _screenTypeShortcut[(int)ConstraintStates.Peek] = ScreenType.Peek;
            _screenTypeShortcut[(int)ConstraintStates.AgentPeek] = ScreenType.AgentPeek;
            _screenTypeShortcut[(int)ConstraintStates.SortPeek] = ScreenType.SortPeek;

            _constraintSets = new ConstraintSet[_resourceShortcut.Length];
            // Builds one ConstraintSet per state; a zero resource id skips Clone, so Broker's set
            // stays empty.
            for (int i = 0; i < _resourceShortcut.Length; i++)
            {
                _constraintSets[i] = new ConstraintSet();
                if (_resourceShortcut[i] != 0)
                    _constraintSets[i].Clone(Context, _resourceShortcut[i]);
            }

            _stateHistory = new Stack<ConstraintStates>();
        }

        public override View OnCreateView(
            LayoutInflater inflater,
            ViewGroup container,
            Bundle savedInstanceState)
        {
            // Bundle.GetInt yields 0 when the key is absent, so a fragment created without this
            // argument starts in Intro; only an explicit -1 keeps the controller's state.
            int StartScreenKey = Arguments.GetInt(KeyStartScreen);
            if (StartScreenKey != -1)
                CurrentState = (ConstraintStates)StartScreenKey;

            // Inflates the layout of the starting state, so the first frame already matches
            // CurrentState without any transition.
            var resourceId = _resourceShortcut[(int)CurrentState];
            var view = inflater.Inflate(resourceId, container, false);

            _colorOnBackground = AttributeColorHelper.GetColor(Context, Resource.Attribute.colorOnBackground);

            // Runs before any transition, so the icon tint matches the starting state.
            UpdateMenuIcon(view, CurrentState);

            // The observer watches layout changes of the whole root view to track whether the soft
            // keyboard is shown.
            _keyboardObserver = new KeyboardObserver(view);
            view.ViewTreeObserver.AddOnGlobalLayoutListener(_keyboardObserver);

            var upButton = view.FindViewById<ImageView>(Resource.Id.backButtonMain);
            upButton.Click += delegate { OnUpPressed(); };

            var searchInput = view.FindViewById<EditText>(Resource.Id.searchInput);
            searchInput.FocusChange += SearchInput_FocusChange;
            searchInput.AfterTextChanged += SearchInput_AfterTextChanged;

            // Each child fragment is looked up by its container id first and only created and
            // added when missing, so rebuilding the view reuses fragments the manager already
            // holds instead of adding duplicates.
            _criteriaBarFragment = (CriteriaBarFragment)FragmentManager.FindFragmentById(Resource.Id.criteriaBarFragment);
            if (_criteriaBarFragment == null)
            {
                _criteriaBarFragment = new CriteriaBarFragment();
                FragmentManager.BeginTransaction()
                    .Add(Resource.Id.criteriaBarFragment, _criteriaBarFragment).Commit();
            }
            // These callbacks are assigned with = rather than +=, so rewiring on every
            // OnCreateView replaces the previous handler instead of stacking it.
            _criteriaBarFragment.MapClicked = OnMapClicked;
            _criteriaBarFragment.SortClicked = OnSortClicked;

            _persistentSearchFragment = (PersistentSearchFragment)FragmentManager.FindFragmentById(
                Resource.Id.persistentSearchFragment);
            if (_persistentSearchFragment == null)
            {
                _persistentSearchFragment = new PersistentSearchFragment();
                FragmentManager.BeginTransaction()
                    .Add(Resource.Id.persistentSearchFragment, _persistentSearchFragment).Commit();
            }
            // ItemClick is an event, so the handler is removed before being added; a reused
            // fragment would otherwise call it once more for each rebuilt view.
            _persistentSearchFragment.ItemClick -= PersistentSearchFragmentItemClick;
            _persistentSearchFragment.ItemClick += PersistentSearchFragmentItemClick;

            _listViewFragment = (ListViewFragment)FragmentManager.FindFragmentById(Resource.Id.listViewFragment);
            if (_listViewFragment == null)
            {
                _listViewFragment = new ListViewFragment();
                FragmentManager.BeginTransaction()
                    .Add(Resource.Id.listViewFragment, _listViewFragment).Commit();
            }

            _mapFragment = (CustomMapFragment)FragmentManager.FindFragmentById(
                Resource.Id.mapFragment);
            if (_mapFragment == null)
            {
                _mapFragment = new CustomMapFragment();
                FragmentManager.BeginTransaction()
                    .Add(Resource.Id.mapFragment, _mapFragment).Commit();
            }
            _mapFragment.MarkerClicked = MarkerClicked;
            _mapFragment.MapClicked = MapClicked;
            _mapFragment.SearchCalled = SearchCalled;
            _mapFragment.RemovePolygonClicked = RemovePolygonClicked;
            _mapFragment.DrawModeChanged = DrawModeChanged;
            _mapFragment.GoToSavedSearchClicked = GoToSavedSearch;
            _mapFragment.GoToListingDetail = GoToListingDetail;
            // Criteria edits in the bar trigger a map search directly, without going through this
            // fragment.
            _criteriaBarFragment.CriteriaChanged = _mapFragment.SearchForListings;

            _peekPropertyFragment =
                (PeekPropertyFragment)FragmentManager.FindFragmentById(Resource.Id.peekPropertyFragment);
            if (_peekPropertyFragment == null)
            {
                _peekPropertyFragment = new PeekPropertyFragment();
                FragmentManager.BeginTransaction()
                    .Add(Resource.Id.peekPropertyFragment, _peekPropertyFragment).Commit();
            }
            _peekPropertyFragment.FavoriteChanged = OnPeekFavoriteChanged;
            _peekPropertyFragment.FlingDownGesture = OnPeekFlingDownGesture;

            _agentControlFragment =
                (AgentControlFragment)FragmentManager.FindFragmentById(Resource.Id.agentControlFragment);
            if (_agentControlFragment == null)
            {
                _agentControlFragment = new AgentControlFragment();
                FragmentManager.BeginTransaction()
                    .Add(Resource.Id.agentControlFragment, _agentControlFragment).Commit();
            }
            // The agent control fragment receives this fragment's own argument bundle, including
            // the start screen key.
            _agentControlFragment.Arguments = Arguments;
            _agentControlFragment.ContactClick = OnContactClick;

            _agentPeekFragment =
                (AgentPeekFragment)FragmentManager.FindFragmentById(Resource.Id.agentPeekFragment);
            if (_agentPeekFragment == null)
            {
                _agentPeekFragment = new AgentPeekFragment();
                FragmentManager.BeginTransaction()
                    .Add(Resource.Id.agentPeekFragment, _agentPeekFragment).Commit();
            }
            _agentPeekFragment.FlingDownGesture = OnPeekFlingDownGesture;

            _sortPeekFragment =
                (SortPeekFragment)FragmentManager.FindFragmentById(Resource.Id.sortPeekFragment);
            if (_sortPeekFragment == null)
            {
                _sortPeekFragment = new SortPeekFragment();
                FragmentManager.BeginTransaction()
                    .Add(Resource.Id.sortPeekFragment, _sortPeekFragment).Commit();
            }
            // Closing the sort peek returns to whichever state was on top of the history stack.
            _sortPeekFragment.CloseClicked = (sender, e) => GoToPrevState();
            _sortPeekFragment.SortChanged = UpdateView;

            var menuIcon = view.FindViewById(Resource.Id.menu_icon_container);
            // The menu click is handled by the hosting MainActivity, so this cast requires the
            // fragment to live in that activity.
            menuIcon.Click += ((MainActivity)Context).MenuIcon_Click;

            var micImageView = view.FindViewById<ImageView>(Resource.Id.search_mic_icon_container);
            micImageView.Click += VoiceIcon_Click;

            var clearIcon = view.FindViewById(Resource.Id.search_clear_icon_container);
            clearIcon.Click += ClearIcon_Click;

            var listViewButton = view.FindViewById(Resource.Id.customMapFragmentListViewButton);
            listViewButton.Click += ListViewButton_Click;

            // Sets the mic and clear icons from the search text restored into the freshly inflated
            // view.
            UpdateSearchIcons(view);
            return view;
        }

        /// <summary>
        /// Map callback; the search text is cleared only when the flag is true, and nothing happens
        /// once the view is gone.
        /// </summary>
        private void RemovePolygonClicked(bool isSavedSearchNull)
        {
            var view = View;
            if (view == null)
                return;

            if (isSavedSearchNull)
            {
                var searchInput = view.FindViewById<EditText>(Resource.Id.searchInput);
                searchInput.Text = string.Empty;
            }
        }

        /// <summary>
        /// Public hook for the host; GoToSavedSearch forwards the map's saved-search id to it and
        /// does nothing when it is unset.
        /// </summary>
        public Action<int> GoToSavedSearchClicked;
        private void GoToSavedSearch(int savedSearchId)
        {
            GoToSavedSearchClicked?.Invoke(savedSearchId);
        }

        /// <summary>
        /// Keeps the agent control fragment in step with the map's polygon drawing mode.
        /// </summary>
        private void DrawModeChanged(bool isDrawMode)
        {
            _agentControlFragment.IsDrawMode = isDrawMode;
        }

        /// <summary>
        /// Logs the click with the controller's properties, then pushes List so back returns to the
        /// map.
        /// </summary>
        private void ListViewButton_Click(object sender, EventArgs e)
        {
            var properties = _controller.LogProperties;
            TorberoLogger.Log("Map ListView was clicked", properties);

            GoToState(ConstraintStates.List);
        }

        /// <summary>
        /// Clearing the text also fires AfterTextChanged, which refreshes suggestions; the explicit
        /// icon update then hides the clear icon.
        /// </summary>
        private void ClearIcon_Click(object sender, EventArgs e)
        {
            var searchInput = View.FindViewById<EditText>(Resource.Id.searchInput);
            searchInput.Text = string.Empty;
            UpdateSearchIcons(View);
        }

        /// <summary>
        /// Unwinds the history down to Map rather than pushing a new entry, so back from the map
        /// does not return to the list.
        /// </summary>
        private void OnMapClicked(object sender, EventArgs e)
        {
            var properties = _controller.LogProperties;
            TorberoLogger.Log("Criteria Bar Map Button was clicked", properties);

            GoToPrevState(ConstraintStates.Map);
        }

        /// <summary>
        /// Pushes SortPeek onto the history, so closing the sort panel pops back to the state it
        /// was opened from.
        /// </summary>
        private void OnSortClicked(object sender, EventArgs e)
        {

            var properties = _controller.LogProperties;
            TorberoLogger.Log("Criteria Bar Sort Button was clicked", properties);

            GoToState(ConstraintStates.SortPeek);
        }

        /// <summary>
        /// Called by the map after a search; the list is refreshed even when the view is gone, but
        /// the list button only changes while the view exists.
        /// </summary>
        private void SearchCalled(int listingsFoundCount)
        {
            _listViewFragment.UpdateViews();

            var view = View;
            if (view == null)
                return;

            var listViewButton = view.FindViewById(Resource.Id.customMapFragmentListViewButton);
            // With no results the list button is disabled and dimmed to 25% opacity; any positive
            // count restores it fully.
            if (listingsFoundCount > 0)
            {
                listViewButton.Enabled = true;
                listViewButton.Alpha = 1;
            }
            else
            {
                listViewButton.Enabled = false;
                listViewButton.Alpha = 0.25f;
            }
        }

        /// <summary>
        /// Shared by the property peek and agent peek fragments: a downward fling unwinds to Map.
        /// </summary>
        private void OnPeekFlingDownGesture(object sender, EventArgs e)
        {
            GoToPrevState(ConstraintStates.Map);
        }

        /// <summary>
        /// Empties the box, which refreshes suggestions through AfterTextChanged, then opens the
        /// Search state.
        /// </summary>
        public void RecentSearchClicked()
        {
            var searchInput = View.FindViewById<EditText>(Resource.Id.searchInput);
            searchInput.Text = string.Empty;
            GoToState(ConstraintStates.Search);
        }

        /// <summary>
        /// Shows a saved search on the map; peekTargetListingId defaults to -1 and is passed
        /// through to the map unchanged.
        /// </summary>
        public void SavedSearchClicked(int savedSearchId, int peekTargetListingId = (-1))
        {
            var savedSearch = _controller.GetSavedSearch(savedSearchId);

            // An unknown id or a missing map fragment ends the call with nothing changed.
            if (savedSearch == null || _mapFragment == null)
                return;

            var view = View;
            if (view != null)
            {
                var searchInput = view.FindViewById<EditText>(Resource.Id.searchInput);
                searchInput.Text = savedSearch.Name;
            }

            // Already on the map, the camera moves at once; otherwise the move is stored in
            // _afterTransition and runs when the transition to Map ends.
            if (CurrentState == ConstraintStates.Map)
            {
                _mapFragment.MoveCameraToSavedSearch(savedSearch, peekTargetListingId);
            }
            else
            {
                _afterTransition = () => _mapFragment.MoveCameraToSavedSearch(savedSearch, peekTargetListingId);
                GoToState(ConstraintStates.Map);
            }

            // The same move is also set as the map's ready callback, so it can run once more when
            // the map fragment invokes AfterMapReady.
            _mapFragment.AfterMapReady = () =>
            {
                _mapFragment.MoveCameraToSavedSearch(savedSearch, peekTargetListingId);
            };
        }

        public override void OnResume()
        {
            base.OnResume();
            // Refreshes listings, criteria and agent branding each time the fragment comes back to
            // the foreground.
            UpdateView();
        }

        /// <summary>
        /// Also wired as the sort peek's SortChanged callback, so a new sort order reruns the map
        /// search.
        /// </summary>
        public void UpdateView()
        {
            _mapFragment.SearchForListings();
            _criteriaBarFragment.UpdateCriteriaControls(false);

            var accountBranding = _controller.BrandingAccount;
            _agentControlFragment.UpdateAgentInfo(accountBranding);
            _agentPeekFragment.UpdateAgentInfo(accountBranding);

            // The agent peek has nothing to show without branding, so that state is left for the
            // previous one.
            if (CurrentState == ConstraintStates.AgentPeek &&
                accountBranding == null)
            {
                GoToPrevState();
            }
        }

        /// <summary>
        /// The voice icon only shows a toast; the guard skips it when the fragment is detached and
        /// has no Context.
        /// </summary>
        private void VoiceIcon_Click(object sender, EventArgs e)
        {
            if (Context == null)
                return;

            Toast.MakeText(Context, "Not available. Try again next time", ToastLength.Long).Show();
        }

        private void OnContactClick(object sender, EventArgs e)
        {
            var properties = _controller.LogProperties;
            TorberoLogger.Log("Map Agent Contact was clicked", properties);

            // Works as a toggle: a second tap while the agent peek is open unwinds to Map,
            // otherwise the peek is pushed.
            if (_controller.CurrentState == ScreenType.AgentPeek)
                GoToPrevState(ConstraintStates.Map);
            else
                GoToState(ConstraintStates.AgentPeek);
        }

        /// <summary>
        /// Handles a tapped suggestion: the keyboard is hidden first, then the log entry records
        /// the typed text before any branch replaces it.
        /// </summary>
        private async void PersistentSearchFragmentItemClick(object sender, Suggestion suggestion)
        {
            var view = View;
            if(_keyboardObserver.IsKeyboardVisible)
            {
                var inputMethodManager = (InputMethodManager)Context.GetSystemService(Context.InputMethodService);
                inputMethodManager.HideSoftInputFromWindow(view.WindowToken, HideSoftInputFlags.None);
            }
            var searchInput = view.FindViewById<EditText>(Resource.Id.searchInput);

            var properties = _controller.LogProperties;
            properties.Add("Value set to", searchInput.Text);
            properties.Add("Selection", suggestion.Caption);

            switch (suggestion.Category)
            {
                case SuggestionCategory.CurrentLocation:
                    TorberoLogger.Log("Search Current Location clicked", properties);

                    // Without location permission the handler returns before any state change,
                    // leaving the Search state in place.
                    if (!((MainActivity)Context).CheckPermission(Android.Manifest.Permission.AccessFineLocation,
                        Resource.String.permission_access_fine_location_denied))
                        return;

                    // The state switch starts before awaiting the location lookup; the caption is
                    // set only after the await completes.
                    GoToState(ConstraintStates.Map);
                    await _mapFragment.CurrentLocationClicked();
                    searchInput.Text = "Current Location";
                    break;
                case SuggestionCategory.Places:
                    TorberoLogger.Log("Search Places was clicked", properties);

                    // Coordinates are preferred; a place id is the fallback, and with neither the
                    // map opens without moving the camera.
                    GoToState(ConstraintStates.Map);
                    if (suggestion.Location != null)
                    {
                        _mapFragment.MoveCameraToLocation(suggestion.Location.Latitude, suggestion.Location.Longitude, true);
                    }
                    else if (!string.IsNullOrEmpty(suggestion.GooglePlaceId))
                    {
                        _mapFragment.MoveCameraToLocation(suggestion.GooglePlaceId);
                    }
                    searchInput.Text = suggestion.Caption;
                    break;
                case SuggestionCategory.Schools:
                    TorberoLogger.Log("Search Schools was clicked", properties);

                    GoToState(ConstraintStates.Map);
                    _mapFragment.MoveCameraToLocation(suggestion.AgentId);
                    searchInput.Text = suggestion.Caption;
                    break;
                case SuggestionCategory.Listings:
                    properties.Add("Listing Id", suggestion.ListingId.ToString());
                    TorberoLogger.Log("Search Listing was clicked", properties);

                    GoToListingDetail(suggestion.ListingId);
                    break;
                case SuggestionCategory.Agents:
                    properties.Add("Agent Id", suggestion.AgentId.ToString());
                    TorberoLogger.Log("Search Agent was clicked", properties);

                    // Agent suggestions open AgentActivity by alias, while teams and offices below
                    // pass the numeric AgentId under a different extra key.
                    var agentDetailIntent = new Intent(View.Context, typeof(AgentActivity));
                    agentDetailIntent.PutExtra("AgentAlias", suggestion.AgentAlias);
                    StartActivity(agentDetailIntent);
                    break;
                case SuggestionCategory.Teams:
                    properties.Add("Agent Id", suggestion.AgentId.ToString());
                    TorberoLogger.Log("Search Teams was clicked", properties);

                    var teamDetailIntent = new Intent(View.Context, typeof(AgentActivity));
                    teamDetailIntent.PutExtra("AgentId", suggestion.AgentId);
                    StartActivity(teamDetailIntent);
                    break;
                case SuggestionCategory.Offices:
                    properties.Add("Agent Id", suggestion.AgentId.ToString());
                    TorberoLogger.Log("Search Office was clicked", properties);

                    var officeDetailIntent = new Intent(View.Context, typeof(AgentActivity));
                    officeDetailIntent.PutExtra("AgentId", suggestion.AgentId);
                    StartActivity(officeDetailIntent);
                    break;
                case SuggestionCategory.SavedSearches:
                    properties.Add("Saved Search Id", suggestion.ItemId.ToString());
                    TorberoLogger.Log("Search Saved Search was clicked", properties);
                    // Reuses the saved-search path with the default peek target of -1.
                    SavedSearchClicked(suggestion.ItemId);
                    break;
                // Categories without a case only show a toast; the state and search text stay as
                // they are.
                default:
                    Toast.MakeText(view.Context, "Not available in this version. Try again next time on the next update",
                        ToastLength.Long).Show();
                    break;
            }
        }

        /// <summary>
        /// Every text edit, including programmatic ones, refreshes the icons and reloads
        /// suggestions for the new text.
        /// </summary>
        private void SearchInput_AfterTextChanged(object sender, Android.Text.AfterTextChangedEventArgs e)
        {
            var searchText = e.Editable.ToString();
            var view = View;
            UpdateSearchIcons(view);
            _persistentSearchFragment.UpdateSuggestions(searchText);
        }

        /// <summary>
        /// The mic icon is hidden in both branches; only the clear icon depends on whether the
        /// search box holds text.
        /// </summary>
        private void UpdateSearchIcons(View view)
        {
            var searchText = view.FindViewById<EditText>(Resource.Id.searchInput).Text;
            var micIcon = view.FindViewById(Resource.Id.search_mic_icon_container);
            var clearIcon = view.FindViewById(Resource.Id.search_clear_icon_container);
            if (string.IsNullOrEmpty(searchText))
            {
                micIcon.Visibility = ViewStates.Gone;
                clearIcon.Visibility = ViewStates.Gone;
            }
            else
            {
                micIcon.Visibility = ViewStates.Gone;
                clearIcon.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Acts only in Search and List. With history it pops one state; with an empty stack,
        /// GoToPrevState(HomeState) pushes HomeState and pops it at once, so the screen lands on
        /// Map or Intro.
        /// </summary>
        public void OnUpPressed()
        {
            if (CurrentState == ConstraintStates.Search ||
                CurrentState == ConstraintStates.List)
            {
                if (GoToPrevState())
                    return;
                else
                    GoToPrevState(HomeState);
            }
        }

        /// <summary>
        /// Returns false when the history is empty, leaving the back press for the caller to
        /// handle.
        /// </summary>
        public bool OnBackPressed()
        {
            return GoToPrevState();
        }

        /// <summary>
        /// Gaining focus opens Search; losing focus does nothing here because UpdateUiState clears
        /// focus on every state change.
        /// </summary>
        private void SearchInput_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                var properties = _controller.LogProperties;
                TorberoLogger.Log("Search bar was Clicked", properties);

                GoToState(ConstraintStates.Search);
            }
        }

        /// <summary>
        /// Switching to the current state is a no-op and pushes nothing, so repeated taps do not
        /// fill the history.
        /// </summary>
        public void GoToState(ConstraintStates state)
        {
            if (state == CurrentState) return;

            // Leaving Peek restores the previously highlighted marker icon before the state
            // changes.
            if (CurrentState == ConstraintStates.Peek)
                _mapFragment.RevertPreviousMarkerIcon();

            _stateHistory.Push(CurrentState);
            CurrentState = state;
            UpdateUiState();
        }

        /// <summary>
        /// Returns false with no change when the stack is empty; otherwise it pops one state and
        /// applies it.
        /// </summary>
        public bool GoToPrevState()
        {
            if (_stateHistory.Count == 0)
                return false;

            if (CurrentState == ConstraintStates.Peek)
                _mapFragment.RevertPreviousMarkerIcon();

            CurrentState = _stateHistory.Pop();
            UpdateUiState();
            return true;
        }

        /// <summary>
        /// Pops until the given state is on top, then pops it. With history Intro, Map, Search and
        /// current List, GoToPrevState(Map) discards Search, pops Map and leaves Intro; if Map is
        /// absent the stack empties, Map is pushed and popped, and the history ends empty.
        /// </summary>
        public bool GoToPrevState(ConstraintStates state)
        {
            while (_stateHistory.Count > 0 && _stateHistory.Peek() != state)
                _stateHistory.Pop();

            if (_stateHistory.Count == 0)
                _stateHistory.Push(state);

            return GoToPrevState();
        }

        /// <summary>
        /// The controller is already updated by the caller, so returning early without a view keeps
        /// only the layout change from happening.
        /// </summary>
        private void UpdateUiState()
        {
            if (View == null)
                return;

            var searchInput = View.FindViewById<EditText>(Resource.Id.searchInput);
            // Focus is cleared first so the search box gives up the keyboard; OnTransitionEnd
            // requests focus again only for Search.
            searchInput.ClearFocus();

            if (_keyboardObserver.IsKeyboardVisible)
            {
                var inputMethodManager = (InputMethodManager)Context.GetSystemService(Context.InputMethodService);
                inputMethodManager.HideSoftInputFromWindow(View.WindowToken, HideSoftInputFlags.None);
                // The keyboard is hidden and the animation waits KeyboardAnimationTime on a pool
                // thread; CurrentState is read when the work item starts, not when it is queued.
                System.Threading.ThreadPool.QueueUserWorkItem(o => AnimateSwitchStateDelayed(CurrentState));
            }
            else
            {
                AnimateSwitchState(CurrentState);
            }
        }

        private void AnimateSwitchState(ConstraintStates state)
        {
            var view = View;
            if (view == null)
                return;

            var mainContainer = view.FindViewById<ConstraintLayout>(Resource.Id.mainContainer);

            // The agent control is passed false only in AgentPeek and true in all other states.
            _agentControlFragment.ChangeControlState(state != ConstraintStates.AgentPeek);

            // The sort button exists only for List and SortPeek, and entering either resets the
            // sort panel's selection.
            if (state == ConstraintStates.List || state == ConstraintStates.SortPeek)
            {
                _sortPeekFragment.ResetSelection();
                _criteriaBarFragment.SetSortVisibility(ViewStates.Visible);
            }
            else
                _criteriaBarFragment.SetSortVisibility(ViewStates.Gone);

            // The listener makes this fragment receive start and end callbacks; children of the
            // suggestion and list views are excluded so their contents are not animated.
            AutoTransition transition = new AutoTransition();
            transition.AddListener(this);
            transition.ExcludeChildren(_persistentSearchFragment.View, true);
            transition.ExcludeChildren(_listViewFragment.View, true);

            try
            {
                // BeginDelayedTransition must come before ApplyTo so the layout change is captured
                // and animated rather than applied instantly.
                TransitionManager.BeginDelayedTransition(mainContainer, transition);
                _constraintSets[(int)state].ApplyTo(mainContainer);
            }
            catch (Exception ex)
            {
                Log.Error(Tag, "Caught possible crash caused by {0}", ex);
                Toast.MakeText(view.Context, "An error has occured, please try again", ToastLength.Short).Show();
            }

            UpdateSearchIcons(view);
            UpdateMenuIcon(view, state);

            // Entering Map also asks the map fragment to refresh its view.
            if (state == ConstraintStates.Map)
                _mapFragment.UpdateView();
        }

        /// <summary>
        /// Intro uses white; every other state uses the theme color read in OnCreateView.
        /// </summary>
        private void UpdateMenuIcon(View view, ConstraintStates state)
        {
            var menuIcon = view.FindViewById<ImageView>(Resource.Id.menu_icon_container);

            Color menuIconColor = state == ConstraintStates.Intro ?
                Color.White : _colorOnBackground;
            
            DrawableManager.SetColorFilter(menuIcon.Drawable, menuIconColor);
        }

        /// <summary>
        /// Runs on a pool thread, blocking it for the keyboard delay; the UI work is posted back,
        /// and is dropped if the fragment has lost its activity meanwhile.
        /// </summary>
        private void AnimateSwitchStateDelayed(ConstraintStates state)
        {
            System.Threading.Thread.Sleep(KeyboardAnimationTime);
            Activity?.RunOnUiThread(() => AnimateSwitchState(state));
        }

        /// <summary>
        /// Loads the listing into the peek before the state change, so the peek is filled when it
        /// slides in.
        /// </summary>
        private void MarkerClicked(int position)
        {
            _peekPropertyFragment.LoadListing(position);
            GoToState(ConstraintStates.Peek);
        }

        /// <summary>
        /// A map tap closes either peek by unwinding to Map; in other states it does nothing here.
        /// </summary>
        private void MapClicked()
        {
            if (_controller.CurrentState == ScreenType.Peek ||
                _controller.CurrentState == ScreenType.AgentPeek)
                GoToPrevState(ConstraintStates.Map);
        }

        /// <summary>
        /// Opens the detail screen on its first photo; also wired as the map's GoToListingDetail
        /// callback.
        /// </summary>
        private void GoToListingDetail(int listingId)
        {
            GoToListingDetail(listingId, 0);
        }

        private void GoToListingDetail(int listingId, int initialPhotoPosition)
        {
            var detailIntent = new Intent(Context, typeof(ListingDetailActivity));
            detailIntent.PutExtra("Listing Id", listingId);
            detailIntent.PutExtra("Initial photo position", initialPhotoPosition);
            StartActivity(detailIntent);
        }

        public void ShowOpenHouses()
        {
            _mapFragment.ShowOpenHouses();
        }
        /// <summary>
        /// Unlike UpdateView, this passes true to UpdateCriteriaControls.
        /// </summary>
        public void SearchForListings()
        {
            _mapFragment.SearchForListings();
            _criteriaBarFragment.UpdateCriteriaControls(true);
        }

        #region ITransitionListener

        public void OnTransitionCancel(Transition transition)
        {
        }

        /// <summary>
        /// Touch blocking set in OnTransitionStart is lifted here, and the deferred action runs
        /// once and is cleared so a later transition cannot repeat it.
        /// </summary>
        public void OnTransitionEnd(Transition transition)
        {
            if (View == null)
                return;

            var touchBlackHole = View.FindViewById<TouchBlackHoleView>(Resource.Id.bottomNavLayer);
            touchBlackHole.IsTouchDisabled = false;

            _afterTransition?.Invoke();
            _afterTransition = null;

            // Only the Search state gets focus, the keyboard and a suggestion refresh after the
            // animation.
            if (CurrentState != ConstraintStates.Search)
                return;

            var searchInput = View.FindViewById<EditText>(Resource.Id.searchInput);
            searchInput.RequestFocus();
            var inputMethodManager = (InputMethodManager)Context.GetSystemService(Context.InputMethodService);
            inputMethodManager.ShowSoftInput(searchInput, ShowFlags.Forced);
            inputMethodManager.ToggleSoftInput(ShowFlags.Forced, HideSoftInputFlags.ImplicitOnly);
            _persistentSearchFragment.UpdateSuggestions(searchInput.Text);
        }

        public void OnTransitionPause(Transition transition)
        {
        }

        public void OnTransitionResume(Transition transition)
        {
        }

        /// <summary>
        /// Blocks touches on the bottom navigation layer while a layout transition is running;
        /// OnTransitionEnd unblocks it.
        /// </summary>
        public void OnTransitionStart(Transition transition)
        {
            var touchBlackHole = View.FindViewById<TouchBlackHoleView>(Resource.Id.bottomNavLayer);
            touchBlackHole.IsTouchDisabled = true;
        }

        #endregion

        /// <summary>
        /// Recurses through every descendant and sets Enabled on each, but leaves the passed
        /// group's own Enabled flag unchanged.
        /// </summary>
        public void EnableDisableViewGroup(ViewGroup viewGroup, bool enabled)
        {
            var childCount = viewGroup.ChildCount;
            for (var i = 0; i < childCount; i++)
            {
                var view = viewGroup.GetChildAt(i);
                view.Enabled = enabled;
                if (view is ViewGroup)
                {
                    EnableDisableViewGroup((ViewGroup)view, enabled);
                }
            }
        }

        /// <summary>
        /// A favorite toggled in the peek is reflected on the map by refreshing its view.
        /// </summary>
        private void OnPeekFavoriteChanged()
        {
            _mapFragment.UpdateView();
        }
    }
}
