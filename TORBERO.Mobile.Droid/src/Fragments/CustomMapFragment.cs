/*
 * Shows listing and office markers on a Google map, lets the user draw a search polygon by finger,
 * and runs area searches through an IMapController. Camera changes decide when a search runs: a
 * programmatic move sets _isFromMoveRequest so the next camera change searches, and a marker tap
 * sets _isFromAutoPan so its recentring does not. SearchForListings turns the visible bounds into
 * _mapParameters, and UpdateView reloads results from the controller and redraws polygons and
 * markers. Marker tags ("Listing:" plus list index, "Office:" plus office id) link a tapped marker
 * back to controller data. UpdateUiButtons shows or hides the floating buttons according to
 * _currentPolygonState.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Gms.Common.Apis;
using Android.Gms.Location;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Gms.Tasks;
using Android.Graphics;
using Android.Locations;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using TORBERO.Mobile.Droid.Tools;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Models;
using TORBERO.Mobile.Shared.Resources;
using TORBERO.Mobile.Shared.Tools;
using Environment = Android.OS.Environment;
using Math = System.Math;
using Task = System.Threading.Tasks.Task;
using Uri = Android.Net.Uri;

namespace TORBERO.Mobile.Droid.Fragments
{
    public partial class CustomMapFragment : AndroidX.Fragment.App.Fragment, IOnMapReadyCallback,
        IOnCompleteListener,
        GoogleMap.IOnMarkerClickListener, GoogleMap.IOnMapClickListener,
        IOnMapsSdkInitializedCallback
    {
        /// <summary>
        /// Marker tag prefixes; OnMarkerClick and RevertPreviousMarkerIcon split the tag on ':' and
        /// parse the part after the colon as an int.
        /// </summary>
        private const string TagListing = "Listing:";
        private const string TagOffice = "Office:";

        /// <summary>
        /// Stroke colours as ARGB hex strings, turned into Android colour ints with int.Parse and
        /// NumberStyles.HexNumber when a polygon or polyline is drawn.
        /// </summary>
        private const string ColorStrokeEditable = "ff006341";
        private const string ColorStrokePlace = "80808080";
        private const string ColorStrokeSatellite = "80d1ead1";
        private const string ColorStrokeSchool = "80808080";

        /// <summary>
        /// Fill colours in the same ARGB hex form; Fab_Click swaps the current pair between the
        /// place and satellite sets.
        /// </summary>
        private const string ColorFillPlace = "19006341";
        private const string ColorFillSatellite = "33b1e7d4";
        private const string ColorFillSchool = "19ccad00";

        /// <summary>
        /// Set by every camera move request; the next CameraChange runs a search and then clears
        /// it.
        /// </summary>
        private bool _isFromMoveRequest;
        /// <summary>
        /// Set when a marker is tapped so the camera recentring that follows is ignored once
        /// instead of starting a search.
        /// </summary>
        private bool _isFromAutoPan;
        /// <summary>
        /// True when the camera target is within IsClose range of _recentLocation; the
        /// current-location button is then hidden.
        /// </summary>
        private bool _isCurrentLocationNear;
        /// <summary>
        /// Id of a listing to select automatically after the next search; -1 means none.
        /// </summary>
        private int _peekTargetListingId;
        /// <summary>
        /// Index passed to GetMapType when the map fragment is created; 0 gives the normal map
        /// type.
        /// </summary>
        private int _currentMapTypeCount;
        /// <summary>
        /// Id of the listing whose marker is shown as selected, used to reselect its new marker
        /// after the map is redrawn.
        /// </summary>
        private int _prevListingId;
        private string _polygonFillColor;
        private string _polygonBorderColor;
        /// <summary>
        /// Drives which floating buttons UpdateUiButtons shows and whether DrawLayout_Touch takes
        /// touches.
        /// </summary>
        private PolygonState _currentPolygonState;
        /// <summary>
        /// Map coordinates collected while the user draws, in touch order.
        /// </summary>
        private List<LatLng> _drawPoints;

        private GoogleMap _map;
        private MapParameters _mapParameters;
        private IFusedLocationProviderClient _locationProviderClient;
        private GoogleApiClient _apiClient;
        private IMapController _mapController;
        /// <summary>
        /// Last location fetched by CurrentLocationClicked; null until the user asks for their
        /// location once.
        /// </summary>
        private Location _recentLocation;
        /// <summary>
        /// Marker currently shown with the selected icon; RevertPreviousMarkerIcon restores it and
        /// sets this back to null.
        /// </summary>
        private Marker _prevMarker;

        public Action MapClicked { get; set; }
        public Action AfterMapReady { get; set; }
        public Action<bool> RemovePolygonClicked { get; set; }
        public Action<bool> DrawModeChanged { get; set; }
        public Action<int> GoToSavedSearchClicked { get; set; }
        public Action<int> MarkerClicked { get; set; }

        /// <summary>
        /// Receives the controller's listing count after each completed area search.
        /// </summary>
        public Action<int> SearchCalled { get; set; }

        /// <summary>
        /// Called with _peekTargetListingId when a search returns no listings and an error message,
        /// instead of showing the error toast.
        /// </summary>
        public Action<int> GoToListingDetail { get; set; }

        /// <summary>
        /// Sets the default state before any view exists: place polygon colours, no peek target, no
        /// polygon, an empty draw list.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            _isFromMoveRequest = false;
            _isFromAutoPan = false;
            _polygonBorderColor = ColorStrokePlace;
            _polygonFillColor = ColorFillPlace;
            _peekTargetListingId = -1;
            _currentMapTypeCount = 0;
            _currentPolygonState = PolygonState.Inactive;
            _drawPoints = new List<LatLng>();
            // Asks for the latest map renderer; this fragment is the callback, and
            // OnMapsSdkInitialized does nothing with the result.
            MapsInitializer.Initialize(Context, MapsInitializer.Renderer.Latest, this);
            _mapController = ControllerFactory.Instance.CreateMapController(EnvironmentType.Production);
            // If building the client throws, _apiClient stays null and OnStart then skips
            // connecting.
            try
            {
                _apiClient = new GoogleApiClient.Builder(Context)
                    .AddApi(LocationServices.API)
                    .AddApi(Android.Gms.Location.Places.PlacesClass.GEO_DATA_API)
                    .Build();
            }
            catch
            {
                var logProperties = _mapController.LogProperties;
                TorberoLogger.Log("Google Api is having issues", logProperties);

                if (Context == null) return;
                Toast.MakeText(Context, "Google Maps is having issues, try clearing app data and restart the app",
                    ToastLength.Long).Show();
            }
        }

        /// <summary>
        /// Since &amp;&amp; binds tighter than ||, devices below Android M always count as enabled;
        /// on M and later both the fine location permission and Google Play services are needed.
        /// </summary>
        private bool IsCurrentLocationEnabled => 
            Build.VERSION.SdkInt < BuildVersionCodes.M || 
            ContextCompat.CheckSelfPermission(Context, Android.Manifest.Permission.AccessFineLocation) ==
            Permission.Granted && ((MainActivity)Activity).IsGooglePlayServicesInstalled();

        /// <summary>
        /// True only with an attached activity, a true result from MainActivity.CheckPermission for
        /// fine location, and Google Play services installed.
        /// </summary>
        private bool PromptForCurrentLocationPermission() => 
            Activity != null && ((MainActivity)Activity).CheckPermission(
            Android.Manifest.Permission.AccessFineLocation, Resource.String.permission_location_rationale) &&
            ((MainActivity)Activity).IsGooglePlayServicesInstalled();

        /// <summary>
        /// Inflates the layout, makes sure a SupportMapFragment is hosted in map_listings, and
        /// wires every floating button and the draw overlay to its handler.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var rootView = inflater.Inflate(Resource.Layout.map_fragment, container, false);

            _locationProviderClient = LocationServices.GetFusedLocationProviderClient(Context);

            try
            {
                // An existing map fragment is reused so a new one is not stacked on top; otherwise
                // one is created with the normal map type and the compass on.
                var mapFragment = (SupportMapFragment) FragmentManager.FindFragmentById(Resource.Id.map_listings);
                if (mapFragment == null)
                {
                    var mapOptions = new GoogleMapOptions()
                        .InvokeMapType(GetMapType(_currentMapTypeCount))
                        .InvokeCompassEnabled(true);

                    var fragTx = FragmentManager.BeginTransaction();

                    mapFragment = SupportMapFragment.NewInstance(mapOptions);
                    fragTx.Add(Resource.Id.map_listings, mapFragment, "map");
                    fragTx.Commit();
                }

                // The map arrives later through OnMapReady; until then _map is null and the
                // handlers that check it return early.
                mapFragment.GetMapAsync(this);
            }
            catch
            {
                var logProperties = _mapController.LogProperties;
                TorberoLogger.Log("Google Api is having issues", logProperties);
                Toast.MakeText(rootView.Context, "Google Maps is having issues, try clearing app data and restart the app",
                    ToastLength.Long).Show();
            }

            var fab = rootView.FindViewById(Resource.Id.fab_change_map_type);
            fab.Click += Fab_Click;

            var saveFab = rootView.FindViewById(Resource.Id.fab_save_map_search);
            saveFab.Click += SaveFab_Click;

            var locationFab = rootView.FindViewById(Resource.Id.fab_find_current_location);
            locationFab.Click += CurrentLocationFabClick;

            var removePolygonFab = rootView.FindViewById(Resource.Id.fab_remove_polygon);
            removePolygonFab.Click += RemovePolygonClick;

            var drawFab = rootView.FindViewById(Resource.Id.fab_draw);
            drawFab.Click += DrawClick;

            var drawCancelFab = rootView.FindViewById(Resource.Id.fab_draw_close);
            drawCancelFab.Click += DrawCancelClick;

            // The draw overlay gets raw touches so finger strokes can be turned into map
            // coordinates.
            var drawLayout = rootView.FindViewById<FrameLayout>(Resource.Id.draw_layout);
            drawLayout.Touch += DrawLayout_Touch;

            var searchArea = rootView.FindViewById(Resource.Id.searchAreaButton);
            searchArea.Click += SearchAreaButton_Click;

            return rootView;
        }

        /// <summary>
        /// With the property tracker on, passes the current saved search id (or -1 when there is
        /// none) to the host; otherwise shows the controller's login-required message with a button
        /// that opens PropertyTrackerActivity.
        /// </summary>
        private void SaveFab_Click(object sender, EventArgs e)
        {
            if (_mapController.IsPropertyTrackerEnabled)
            {
                var savedSearchId = _mapController.SavedSearch != null ? _mapController.SavedSearch.Id : -1;
                GoToSavedSearchClicked?.Invoke(savedSearchId);
            }
            else
            {
                var message = _mapController.PropertyRequiredMessage;
                var builder = new AlertDialog.Builder(
                    new ContextThemeWrapper(Context, Resource.Style.AppTheme_AlertDialogStyle));
                builder.SetTitle(message.Title);
                builder.SetMessage(message.Message);

                builder.SetPositiveButton("Go to Login", GoToLogin);

                builder.SetNegativeButton("Close",
                    (o, args) => { });

                var dialog = builder.Create();
                dialog.Show();
            }
        }

        private void GoToLogin(object sender, DialogClickEventArgs e)
        {
            var intent = new Intent(View.Context, typeof(PropertyTrackerActivity));
            StartActivity(intent);
        }

        /// <summary>
        /// Toggles between normal and satellite; any type other than normal goes back to normal.
        /// The polygon colours change with it, so UpdateView redraws polygons in the new colours.
        /// </summary>
        private void Fab_Click(object sender, EventArgs e)
        {
            if (_map == null)
            {
                return;
            }

            if (_map.MapType == GoogleMap.MapTypeNormal)
            {
                _map.MapType = GoogleMap.MapTypeSatellite;
                _polygonBorderColor = ColorStrokeSatellite;
                _polygonFillColor = ColorFillSatellite;
            }
            else
            {
                _map.MapType = GoogleMap.MapTypeNormal;
                _polygonBorderColor = ColorStrokePlace;
                _polygonFillColor = ColorFillPlace;
            }

            UpdateView();
        }

        /// <summary>
        /// Touches are consumed only in Drawing state, so in other states they pass through to the
        /// map for panning and zooming.
        /// </summary>
        private void DrawLayout_Touch(object sender, View.TouchEventArgs e)
        {
            var shouldHandle = _currentPolygonState == PolygonState.Drawing;
            e.Handled = shouldHandle;

            if (!shouldHandle || e.Event == null)
            {
                return;
            }

            // The touch position in pixels is rounded and turned into a map coordinate through the
            // current projection.
            var cursorX = e.Event.GetX();
            var cursorY = e.Event.GetY();
            var x = (int) Math.Round(cursorX);
            var y = (int) Math.Round(cursorY);

            var projection = _map.Projection;
            Point point = new Point(x, y);
            var coordinate = projection.FromScreenLocation(point);

            switch (e.Event.Action)
            {
                // Down and Move both append a point and draw a polyline through all points so far,
                // so the stroke grows as the finger moves.
                case MotionEventActions.Down:
                    _drawPoints.Add(coordinate);
                    DrawPolyline(_drawPoints);
                    break;
                case MotionEventActions.Move:
                    _drawPoints.Add(coordinate);
                    DrawPolyline(_drawPoints);
                    break;
                // Lifting the finger ends the stroke and turns the collected points into the
                // search polygon.
                case MotionEventActions.Up:
                    SetPolygon(_drawPoints);
                    break;
            }
        }

        /// <summary>
        /// Serialises _drawPoints to the flat "lat,lon,..." form and asks the controller whether it
        /// is a valid polygon. Only when a result comes back and says invalid is the string
        /// replaced by the controller's optimised version.
        /// </summary>
        private async void SetPolygon(List<LatLng> val)
        {
            string s = ConvertListToString(_drawPoints);
            var result = await _mapController.IsPolygonValid(s);
            if (result != null && !result.Valid)
            {
                s = await _mapController.OptimizeGooglePolygon(s);
            }

            // The polygon becomes the only entry of the criteria; UpdateView then reloads, draws
            // it and, if _mapParameters exists, switches the state to Active.
            _mapController.Criteria.Polygon = new[] { s };
            UpdateView();
        }

        /// <summary>
        /// Joins points as latitude,longitude pairs with commas and no pair separator, e.g. (1.5,2)
        /// and (3,4) give "1.5,2,3,4"; an empty list gives "".
        /// </summary>
        private string ConvertListToString(List<LatLng> val)
        {
            var str = string.Empty;
            for (var index = 0; index < val.Count; index++)
            {
                var lang = val[index];
                if (index > 0)
                {
                    str += ",";
                }

                // Invariant culture keeps '.' as the decimal mark, so commas stay only as
                // separators and UpdateView and GetLatLngBounds can split on them.
                str += FormattableString.Invariant($"{lang.Latitude},{lang.Longitude}");
            }

            return str;
        }

        /// <summary>
        /// Each call adds a new polyline through all given points; earlier ones stay on the map
        /// until _map.Clear in UpdateView.
        /// </summary>
        private void DrawPolyline(IEnumerable<LatLng> val)
        {
            var polylineOptions = new PolylineOptions();
            foreach (var latlng in val)
            {
                polylineOptions.Add(latlng);
            }

            // "ff006341" parses to an ARGB int with the alpha byte first, as Android colour ints
            // expect.
            polylineOptions.InvokeColor(int.Parse(ColorStrokeEditable, NumberStyles.HexNumber));
            polylineOptions.InvokeWidth(7);
            _map.AddPolyline(polylineOptions);
        }

        /// <summary>
        /// Enters drawing mode: touches on the draw overlay now make points, and the button set
        /// switches to the cancel button only.
        /// </summary>
        private void DrawClick(object sender, EventArgs e)
        {
            _currentPolygonState = PolygonState.Drawing;
            UpdateUiButtons(View);

            if (Context == null) return;
            var toast = Toast.MakeText(Context, "Draw Boundaries", ToastLength.Short);
            toast.SetGravity(GravityFlags.Center, 0, 0);
            toast.Show();
        }

        /// <summary>
        /// Leaves drawing mode without changing the criteria.
        /// </summary>
        private void DrawCancelClick(object sender, EventArgs e)
        {
            _currentPolygonState = PolygonState.Inactive;
            UpdateUiButtons(View);
        }

        /// <summary>
        /// Drops the drawn points and the criteria polygon, tells the host whether there is no
        /// saved search, and redraws the map without a polygon.
        /// </summary>
        private void RemovePolygonClick(object sender, EventArgs e)
        {
            _drawPoints.Clear();
            _mapController.Criteria.Polygon = null;
            _currentPolygonState = PolygonState.Inactive;
            RemovePolygonClicked?.Invoke(_mapController.SavedSearch == null);
            UpdateView();
        }

        /// <summary>
        /// Re-runs the last area search when coming back; UpdateView returns at once if no search
        /// has been set up yet.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            UpdateView(View);
        }

        private void SearchAreaButton_Click(object sender, EventArgs e)
        {
            SearchForListings();
        }

        /// <summary>
        /// Connects the API client built in OnCreate; a failed connect is logged and shown as a
        /// toast instead of crashing.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();

            if (_apiClient == null)
            {
                return;
            }

            try
            {
                _apiClient.Connect();
            }
            catch (Exception exception)
            {
                if (Context == null) return;
                Log.Error(Tag, $"Caught possible crash caused by {exception}");
                Toast.MakeText(Context, "There was an issue connecting to Google Services", ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Sets up the map once it is available: hides the built-in toolbar and location button,
        /// subscribes to camera changes, marker taps and map taps, and applies the dark or normal
        /// style.
        /// </summary>
        public void OnMapReady(GoogleMap googleMap)
        {
            var activityContext = Context;
            if (googleMap == null || activityContext == null)
            {
                return;
            }

            _map = googleMap;
            _map.UiSettings.MapToolbarEnabled = false;
            _map.UiSettings.MyLocationButtonEnabled = false;
            _map.CameraChange += _map_CameraChange;
            _map.SetOnMarkerClickListener(this);
            _map.SetOnMapClickListener(this);
            _map.MyLocationEnabled = IsCurrentLocationEnabled;

            // Dark mode loads a raw style resource; otherwise the style JSON comes from a string
            // resource.
            var mapStyleOptions = _mapController.IsDarkMode ? 
                MapStyleOptions.LoadRawResourceStyle(activityContext, Resource.Raw.mapstyle_night) :
                new MapStyleOptions(Resources.GetString(Resource.String.style_json));

            _map.SetMapStyle(mapStyleOptions);

            // Runs off the UI thread; the camera moves it starts are posted back with
            // RunOnUiThread.
            _ = Task.Run(() =>
            {
                // With no AfterMapReady handler the map jumps without animation to the
                // controller's stored location; that move sets _isFromMoveRequest, so the camera
                // change that follows runs the first search.
                if (AfterMapReady == null)
                {
                    var latLong = _mapController.CameraLocation;
                    MoveCameraToLocation(latLong.Latitude, latLong.Longitude, false);
                }
                else
                {
                    AfterMapReady.Invoke();
                }
            });
        }

        /// <summary>
        /// Decides whether a camera change should search. A marker-tap recentre is skipped once, a
        /// requested move always searches, and a user pan searches only when auto search on pan is
        /// on, otherwise the "search this area" button is shown.
        /// </summary>
        private void _map_CameraChange(object sender, GoogleMap.CameraChangeEventArgs e)
        {
            try
            {
                if (_isFromAutoPan)
                {
                    _isFromAutoPan = false;
                }
                else if (_isFromMoveRequest)
                {
                    // The search runs before the flag is cleared, so a move request is answered by
                    // exactly one search.
                    SearchForListings();
                    _isFromMoveRequest = false;
                }
                else
                {
                    if (_mapController.IsAutoSearchOnPanEnabled)
                    {
                        SearchForListings();
                    }
                    else
                    {
                        View.FindViewById(Resource.Id.searchAreaButton).Visibility = ViewStates.Visible;
                    }
                }

                // Update Location
                _isCurrentLocationNear = _recentLocation != null &&
                    IsClose(_recentLocation.Latitude, e.Position.Target.Latitude) &&
                    IsClose(_recentLocation.Longitude, e.Position.Target.Longitude);

                // Refreshes buttons so the current-location button hides or shows with the newly
                // computed closeness.
                UpdateUiButtons(View);
            }
            catch (Exception exception)
            {
                Log.Error(Tag, $"Caught possible crash caused by {exception}");
            }
        }

        /// <summary>
        /// Compares as a float absolute difference against 0.00001 degrees; for example 40.000001
        /// and 40.000008 differ by 0.000007 and count as close.
        /// </summary>
        private bool IsClose(double x, double y)
        {
            var result = (float)(x - y);
            if (result < 0)
            {
                result *= -1;
            }

            return result < 0.00001;
        }

        /// <summary>
        /// Logs the tap, then runs the shared current-location flow.
        /// </summary>
        async void CurrentLocationFabClick(object sender, EventArgs e)
        {
            var logProperties = _mapController.LogProperties;
            TorberoLogger.Log("Current location was clicked", logProperties);
            await CurrentLocationClicked();
        }

        /// <summary>
        /// Builds map parameters from the visible region: the centre, the north and south latitudes
        /// from the north-east and south-west corners, the east and west longitudes from the same
        /// corners, and the zoom. UpdateView then loads with them.
        /// </summary>
        public void SearchForListings()
        {
            if (_map == null)
            {
                return;
            }

            var visibleRegion = _map.Projection.VisibleRegion;
            var bounds = visibleRegion.LatLngBounds;
            var center = bounds.Center;
            var northEast = bounds.Northeast;
            var southWest = bounds.Southwest;

            _mapParameters = new MapParameters()
            {
                CenterLatitude = (decimal)center.Latitude,
                CenterLongitude = (decimal)center.Longitude,
                NorthLatitude = (decimal)northEast.Latitude,
                SouthLatitude = (decimal)southWest.Latitude,
                WestLongitude = (decimal)southWest.Longitude,
                EastLongitude = (decimal)northEast.Longitude,
                ZoomLevel = _map.CameraPosition.Zoom
            };

            UpdateView(View);
        }

        public void UpdateView()
        {
            UpdateView(View);
        }

        /// <summary>
        /// Loads results for _mapParameters, then clears and redraws polygons and markers, updates
        /// buttons, stores the camera centre and zoom in the controller, and reports the count.
        /// Nothing happens until SearchForListings has set _mapParameters.
        /// </summary>
        async void UpdateView(View view)
        {
            if (view == null || _map == null || _mapParameters == null)
            {
                return;
            }
            _map.MyLocationEnabled = IsCurrentLocationEnabled;

            // The load is awaited before any marker is drawn, so the controller's listing and
            // office lists are the new ones below.
            await _mapController.LoadMapSearch(_mapParameters);

            // No listings plus an error message: a pending peek target opens listing detail
            // instead of showing the error, and the target is then cleared.
            if (_mapController.ListingsCount == 0 && !string.IsNullOrEmpty(_mapController.ResponseErrorMessage))
            {
                try
                {
                    if (_peekTargetListingId != -1 && GoToListingDetail != null)
                    {
                        GoToListingDetail.Invoke(_peekTargetListingId);
                        _peekTargetListingId = -1;
                    }
                    else
                    {
                        Toast.MakeText(view.Context, _mapController.ResponseErrorMessage, ToastLength.Long).Show();
                    }
                }
                catch (Exception)
                {
                    Log.Debug(Tag, "Error while attempting to display Toast");
                }
            }
            else
            {
                try
                {
                    if (_mapController.IsDisplayNumberOfListingsEnabled)
                    {
                        var toast = Toast.MakeText(view.Context, $"{_mapController.ListingsCount} properties found", ToastLength.Short);
                        toast.SetGravity(GravityFlags.Center, 0, 0);
                        toast.Show();

                        // The count toast is cancelled after 1000 ms so it does not stay over the
                        // map.
                        new Handler().PostDelayed(() => { toast.Cancel(); }, 1000);
                    }
                }
                catch (Exception)
                {
                    Log.Debug(Tag, "Error while attempting to display Toast");
                }
            }

            // Removes all markers, polygons and drawn polylines so everything below is drawn from
            // current data.
            _map.Clear();
            var polygons = _mapController.Criteria?.Polygon;
            if (polygons != null)
            {
                foreach (var polygon in polygons)
                {
                    var coords = polygon.Split(',');
                    if (coords.Length % 2 != 0) continue; // Catch to prevent crash with bad data

                    var polygonOption = new PolygonOptions();
                    // Coordinates come in latitude,longitude pairs, e.g. "10,20,12,18" gives
                    // points (10,20) and (12,18).
                    for (var j = 0; j < coords.Length; j += 2)
                    {
                        var lat = double.Parse(coords[j], CultureInfo.InvariantCulture);
                        var lon = double.Parse(coords[j + 1], CultureInfo.InvariantCulture);
                        polygonOption.Add(new LatLng(lat, lon));
                    }

                    polygonOption.InvokeStrokeColor(int.Parse(_polygonBorderColor, NumberStyles.HexNumber));
                    polygonOption.InvokeFillColor(int.Parse(_polygonFillColor, NumberStyles.HexNumber));
                    polygonOption.InvokeStrokeWidth(2f);

                    _map.AddPolygon(polygonOption);
                }

                // Any non-null polygon list marks the polygon as Active, including one that lost
                // all entries to the odd-count check.
                _currentPolygonState = PolygonState.Active;
            }

            UpdateUiButtons(view);

            // Listing markers are tagged with their index in the controller list, so a tap can
            // fetch the listing with GetListingAt.
            Marker peekTargetMarker = null;
            for (var i = 0; i < _mapController.ListingsCount; i++)
            {
                var listing = _mapController.GetListingAt(i);
                if (listing.Location != null)
                {
                    var listingPosition = new LatLng(listing.Location.Latitude, listing.Location.Longitude);
                    var listingMarker = new MarkerOptions();

                    listingMarker.SetPosition(listingPosition);
                    listingMarker.UpdateStatusIcon(listing);

                    var marker = _map.AddMarker(listingMarker);
                    marker.Tag = TagListing + i.ToString();

                    // Markers were recreated by _map.Clear, so the previously selected listing is
                    // found by id and its new marker gets the selected icon and becomes
                    // _prevMarker.
                    if (_prevMarker != null && listing.Id == _prevListingId)
                    {
                        marker.UpdateStatusIcon(listing, true);
                        _prevMarker = marker;
                    }

                    // Remembers the marker for the peek target so it can be selected once all
                    // markers exist.
                    if (listing.Id == _peekTargetListingId)
                    {
                        peekTargetMarker = marker;
                    }
                }
            }

            // Office markers are centred on their location and tagged with the office id, which
            // OnMarkerClick passes on as the agent id.
            for (var i = 0; i < _mapController.TorberoOfficesCount; i++)
            {
                var office = _mapController.GetOfficeAt(i);
                if (office.Location != null)
                {
                    var officePosition = new LatLng(office.Location.Latitude, office.Location.Longitude);
                    var officeMarker = new MarkerOptions();

                    officeMarker.SetPosition(officePosition);
                    officeMarker.Anchor(0.5f, 0.5f);
                    officeMarker.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.torbero_office_marker));

                    var marker = _map.AddMarker(officeMarker);
                    marker.Tag = TagOffice + office.Id;
                }
            }

            view.FindViewById(Resource.Id.searchAreaButton).Visibility = ViewStates.Gone;
            // The centre and zoom are stored back in the controller, so the next
            // MoveCameraToLocation without a zoom reuses this zoom and OnMapReady can restore this
            // view.
            _mapController.CameraLocation = new LatLong()
            {
                Latitude = (double) _mapParameters.CenterLatitude,
                Longitude = (double) _mapParameters.CenterLongitude
            };

            var logProperties = _mapController.LogProperties;
            logProperties.Add("Latitude", _mapParameters.CenterLatitude.ToString());
            logProperties.Add("Longitude", _mapParameters.CenterLongitude.ToString());
            
            TorberoLogger.Log("Map Area Search has occured", logProperties);

            _mapController.CameraZoomLevel = _mapParameters.ZoomLevel;
            SearchCalled?.Invoke(_mapController.ListingsCount);

            // Selecting the peek target goes through OnMarkerClick, the same path as a tap, which
            // also clears _peekTargetListingId.
            if (peekTargetMarker != null)
            {
                OnMarkerClick(peekTargetMarker);
            }
        }

        /// <summary>
        /// Inactive: no polygon. Active: a polygon is in the criteria. Drawing: the user is tracing
        /// a new one.
        /// </summary>
        private enum PolygonState
        {
            Inactive,
            Active,
            Drawing
        }

        /// <summary>
        /// Shows or hides the floating buttons by polygon state and reports through DrawModeChanged
        /// whether drawing is on; buttons missing from the view are skipped.
        /// </summary>
        private void UpdateUiButtons(View view)
        {
            if (view == null)
            {
                return;
            }

            var removePolygonFab = view.FindViewById(Resource.Id.fab_remove_polygon);
            var drawFab = view.FindViewById(Resource.Id.fab_draw);
            var drawCancelFab = view.FindViewById(Resource.Id.fab_draw_close);
            var saveFab = view.FindViewById(Resource.Id.fab_save_map_search);
            var locationFab = view.FindViewById(Resource.Id.fab_find_current_location);

            // Only Drawing hides the save and location buttons; in the other states the location
            // button shows unless the camera is already on the user's last location.
            switch (_currentPolygonState)
            {
                case PolygonState.Inactive:
                    if (removePolygonFab != null) removePolygonFab.Visibility = ViewStates.Gone;
                    if (drawFab != null) drawFab.Visibility = ViewStates.Visible;
                    if (drawCancelFab != null) drawCancelFab.Visibility = ViewStates.Gone;
                    if (saveFab != null) saveFab.Visibility = ViewStates.Visible;
                    // Visible by default but will need update Location to be correct
                    if (locationFab != null) locationFab.Visibility = _isCurrentLocationNear ? ViewStates.Gone : ViewStates.Visible;
                    DrawModeChanged.Invoke(false);
                    break;
                case PolygonState.Active:
                    if (removePolygonFab != null) removePolygonFab.Visibility = ViewStates.Visible;
                    if (drawFab != null) drawFab.Visibility = ViewStates.Gone;
                    if (drawCancelFab != null) drawCancelFab.Visibility = ViewStates.Gone;
                    if (saveFab != null) saveFab.Visibility = ViewStates.Visible;
                    if (locationFab != null) locationFab.Visibility = _isCurrentLocationNear ? ViewStates.Gone : ViewStates.Visible;
                    DrawModeChanged.Invoke(false);
                    break;
                case PolygonState.Drawing:
                    if (removePolygonFab != null) removePolygonFab.Visibility = ViewStates.Gone;
                    if (drawFab != null) drawFab.Visibility = ViewStates.Gone;
                    if (drawCancelFab != null) drawCancelFab.Visibility = ViewStates.Visible;
                    if (saveFab != null) saveFab.Visibility = ViewStates.Gone;
                    if (locationFab != null) locationFab.Visibility = ViewStates.Gone;
                    DrawModeChanged.Invoke(true);
                    break;
            }
        }

        /// <summary>
        /// Checks permission and Play services, reads the last known location, and moves the camera
        /// there with animation. A null location or an exception shows a toast and leaves the
        /// camera where it is.
        /// </summary>
        public async Task CurrentLocationClicked()
        {
            if (!PromptForCurrentLocationPermission())
            {
                return;
            }

            try
            {
                var location = await _locationProviderClient.GetLastLocationAsync();
                if (location == null)
                {
                    if (Context == null) return;
                    Toast.MakeText(Context, "Failed to find current location. Please check gps settings and try again",
                        ToastLength.Long).Show();
                    return;
                }

                // Location is turned on explicitly here, and the fix is kept so camera changes can
                // tell whether the view is still on it.
                _map.MyLocationEnabled = true;
                _recentLocation = location;
                MoveCameraToLocation(location.Latitude, location.Longitude, true);
            }
            catch (Exception)
            {
                if (Context == null) return;
                Toast.MakeText(Context, "Failed to find current location. Please try again", ToastLength.Long).Show();
            }
        }

        /// <summary>
        /// Takes over the saved search's criteria and moves the camera to its polygons' bounds, or
        /// to its stored centre and zoom when it has none. The move request flag makes the
        /// resulting camera change search, and the peek target is selected after that search.
        /// </summary>
        public void MoveCameraToSavedSearch(CompatSavedSearch savedSearch, int peekTargetListingId = -1)
        {
            _mapController.SavedSearch = savedSearch;
            // Copies the criteria into the controller's existing criteria object.
            _mapController.Criteria.Copy(savedSearch.Criteria);
            _isFromMoveRequest = true;

            var polygons = savedSearch.Criteria?.Polygon;
            if (polygons == null || polygons.Length == 0)
            {
                var position = new LatLng(savedSearch.MapCenterLocation.Latitude, savedSearch.MapCenterLocation.Longitude);
                var cameraPositionBuilder = CameraPosition.InvokeBuilder();
                cameraPositionBuilder.Zoom((float)savedSearch.MapZoomLevel);
                cameraPositionBuilder.Target(position);
                var cameraPosition = cameraPositionBuilder.Build();

                var cameraUpdate = CameraUpdateFactory.NewCameraPosition(cameraPosition);
                Activity?.RunOnUiThread(() => _map?.AnimateCamera(cameraUpdate));
            }
            else
            {
                var cameraBounds = GetLatLngBounds(polygons);
                // Fits the bounds with 4 pixels of padding.
                var cameraUpdate = CameraUpdateFactory.NewLatLngBounds(cameraBounds, 4);
                Activity?.RunOnUiThread(() => _map?.AnimateCamera(cameraUpdate));
            }

            _peekTargetListingId = peekTargetListingId;
        }

        /// <summary>
        /// Returns the smallest box around all coordinates of all polygons, e.g. points (10,20) and
        /// (12,18) give south-west (10,18) and north-east (12,20). Strings with an odd number of
        /// parts are skipped, and null is returned when nothing was read.
        /// </summary>
        private LatLngBounds GetLatLngBounds(string[] polygons)
        {
            if (polygons == null) return null;

            double? maxLat = null, minLat = null, minLn = null, maxLn = null;
            foreach (var polygon in polygons)
            {
                var coords = polygon.Split(',');
                if (coords.Length % 2 != 0) continue; // Catch to prevent crash with bad data

                for (var j = 0; j < coords.Length; j += 2)
                {
                    var lat = double.Parse(coords[j], CultureInfo.InvariantCulture);
                    var lon = double.Parse(coords[j + 1], CultureInfo.InvariantCulture);

                    maxLat = maxLat == null ? lat : Math.Max(maxLat.Value, lat);
                    minLat = minLat == null ? lat : Math.Min(minLat.Value, lat);
                    minLn = minLn == null ? lon : Math.Min(minLn.Value, lon);
                    maxLn = maxLn == null ? lon : Math.Max(maxLn.Value, lon);
                }
            }

            if (maxLat == null || minLat == null || minLn == null || maxLn == null)
            {
                return null;
            }

            return new LatLngBounds(new LatLng(minLat.Value, minLn.Value), new LatLng(maxLat.Value, maxLn.Value));
        }

        /// <summary>
        /// Moves to a point at the given zoom, animated or not, on the UI thread, and sets the move
        /// request flag so the camera change searches.
        /// </summary>
        public void MoveCameraToLocation(double latitude, double longitude, int zoomLevel, bool animateCamera = true)
        {
            _isFromMoveRequest = true;
            var position = new LatLng(latitude, longitude);

            var cameraPositionBuilder = CameraPosition.InvokeBuilder();
            cameraPositionBuilder.Zoom(zoomLevel);
            cameraPositionBuilder.Target(position);
            var cameraPosition = cameraPositionBuilder.Build();

            var cameraUpdate = CameraUpdateFactory.NewCameraPosition(cameraPosition);
            if (animateCamera)
            {
                Activity?.RunOnUiThread(() => _map?.AnimateCamera(cameraUpdate));
            }
            else
            {
                Activity?.RunOnUiThread(() => _map?.MoveCamera(cameraUpdate));
            }
        }

        /// <summary>
        /// Same as the overload above, but keeps the zoom last stored in the controller.
        /// </summary>
        public void MoveCameraToLocation(double latitude, double longitude, bool animateCamera = true)
        {
            _isFromMoveRequest = true;
            var position = new LatLng(latitude, longitude);

            var cameraPositionBuilder = CameraPosition.InvokeBuilder();
            // This zoom is the one UpdateView stored after the last search, so moving to a new
            // point keeps the scale the user had.
            cameraPositionBuilder.Zoom(_mapController.CameraZoomLevel);
            cameraPositionBuilder.Target(position);
            var cameraPosition = cameraPositionBuilder.Build();

            var cameraUpdate = CameraUpdateFactory.NewCameraPosition(cameraPosition);
            if (animateCamera)
            {
                Activity?.RunOnUiThread(() => _map?.AnimateCamera(cameraUpdate));
            }
            else
            {
                Activity?.RunOnUiThread(() => _map?.MoveCamera(cameraUpdate));
            }
        }

        /// <summary>
        /// Fetches the school's data; with none shows a dialog and stops. Otherwise the school's
        /// polygons replace the criteria polygon, and the camera goes to their bounds, or to the
        /// school's location when there are none.
        /// </summary>
        public async void MoveCameraToLocation(int schoolId)
        {
            var schoolData = await _mapController.GetSchoolData(schoolId);
            if (schoolData == null)
            {
                var builder = new AlertDialog.Builder(
                    new ContextThemeWrapper(Context, Resource.Style.AppTheme_AlertDialogStyle));
                builder.SetTitle("Could not get school location");

                builder.SetPositiveButton("Close",
                    (o, args) => { });

                var dialog = builder.Create();
                dialog.Show();
                return;
            }
            var polygons = schoolData.Geography.Polygon;
            _mapController.Criteria.Polygon = polygons;

            // Only the point move sets _isFromMoveRequest; the bounds move is left to the normal
            // camera change rules.
            if (polygons == null)
            {
                var location = schoolData.Location;
                MoveCameraToLocation(location.Latitude, location.Longitude, true);
            }
            else
            {
                var cameraBounds = GetLatLngBounds(polygons);
                var cameraUpdate = CameraUpdateFactory.NewLatLngBounds(cameraBounds, 4);
                Activity?.RunOnUiThread(() => _map?.AnimateCamera(cameraUpdate));
            }
        }

        /// <summary>
        /// Looks up a place's geography and does nothing if there is none. Its polygon, or null,
        /// replaces the criteria polygon, and the camera goes to the polygon bounds or to the
        /// place's centre.
        /// </summary>
        public async void MoveCameraToLocation(string googlePlaceId)
        {
            var geography = await _mapController.GetPlaceGeography(googlePlaceId);
            if (geography == null) return;

            var center = geography.Center;
            if (geography.Polygon != null)
            {
                _mapController.Criteria.Polygon = geography.Polygon;
            }
            else
            {
                _mapController.Criteria.Polygon = null;
            }

            var polygons = _mapController.Criteria.Polygon;
            if (polygons == null)
            {
                MoveCameraToLocation(center.Latitude, center.Longitude, true);
            }
            else
            {
                var cameraBounds = GetLatLngBounds(polygons);
                var cameraUpdate = CameraUpdateFactory.NewLatLngBounds(cameraBounds, 4);
                Activity?.RunOnUiThread(() => _map?.AnimateCamera(cameraUpdate));
            }
        }

        /// <summary>
        /// Maps 0 to 3 to normal, satellite, hybrid and terrain; any other value gives no map
        /// tiles.
        /// </summary>
        private static int GetMapType(int count)
        {
            switch (count)
            {
                case 0:
                    return GoogleMap.MapTypeNormal;
                case 1:
                    return GoogleMap.MapTypeSatellite;
                case 2:
                    return GoogleMap.MapTypeHybrid;
                case 3:
                    return GoogleMap.MapTypeTerrain;
            }

            return GoogleMap.MapTypeNone;
        }

        /// <summary>
        /// Selects the tapped marker. A listing marker reports its index, gets the selected icon
        /// and becomes _prevMarker; an office marker opens AgentActivity with the tag's id.
        /// Returning false lets the map do its default tap handling, which _isFromAutoPan keeps
        /// from starting a search.
        /// </summary>
        public bool OnMarkerClick(Marker marker)
        {
            // With no host handler nothing is selected and the auto-pan flag is not set.
            if (MarkerClicked == null)
            {
                return false;
            }

            RevertPreviousMarkerIcon();

            var properties = marker.Tag?.ToString();

            if (properties.StartsWith(TagListing))
            {
                // The tag is "Listing:" plus an index, e.g. "Listing:3" splits into ["Listing",
                // "3"] and gives index 3.
                var index = int.Parse(properties.Split(':')[1]);

                MarkerClicked.Invoke(index);

                var pulledListing = _mapController.GetListingAt(index);

                // Get the color
                marker.UpdateStatusIcon(pulledListing, true);
                _prevMarker = marker;
                _prevListingId = pulledListing.Id;
                // A tap, or the automatic selection after a search, uses up the peek target.
                _peekTargetListingId = -1;
                
                // Log analytics
                var logProperties = _mapController.LogProperties;
                logProperties.Add("Listing Id", pulledListing.Id.ToString());

                TorberoLogger.Log("Map Marker was clicked", logProperties);
            }
            else if (properties.StartsWith(TagOffice))
            {
                var agentId = int.Parse(properties.Split(':')[1]);
                var intent = new Intent(View.Context, typeof(AgentActivity));
                intent.PutExtra("AgentId", agentId);

                // Log analytics
                var logProperties = _mapController.LogProperties;
                logProperties.Add("Agent Id", agentId.ToString());

                TorberoLogger.Log("Map Marker was clicked", logProperties);
                StartActivity(intent);
            }

            // Set for both marker kinds so the one camera change caused by the default tap
            // handling does not search.
            _isFromAutoPan = true;
            return false;
        }

        public void OnMapClick(LatLng point)
        {
            MapClicked?.Invoke();
        }

        /// <summary>
        /// Gives the previously selected listing marker its normal icon and forgets it; errors,
        /// such as an index no longer in the list, are only logged.
        /// </summary>
        public void RevertPreviousMarkerIcon()
        {
            try
            {
                if (_prevMarker?.Tag == null) return;

                var properties = _prevMarker.Tag.ToString();

                if (properties.StartsWith(TagListing))
                {
                    var index = int.Parse(properties.Split(':')[1]);

                    var pulledListing = _mapController.GetListingAt(index);
                    // Get the color
                    _prevMarker.UpdateStatusIcon(pulledListing);
                }

                _prevMarker = null;
            }
            catch
            {
                Log.Error(Tag, "Revert icon when clicking different icon failed");
            }
        }

        public async void ShowOpenHouses()
        {
            // Replaces the whole criteria with one that only shows open houses, which drops any
            // polygon.
            _mapController.Criteria = new CompatSearchCriteria
            {
                ShowOnly = ShowOnly.OpenHouse
            };

            //wait a second, or maplocationable could cause us to overlap our search
            await Task.Delay(1000);

            // Only moves to the user's location when location can be used; otherwise the criteria
            // change waits for the next search.
            if (IsCurrentLocationEnabled)
            {
                await CurrentLocationClicked();
            }
        }

        /// <summary>
        /// Required by the renderer callback passed to MapsInitializer in OnCreate; the chosen
        /// renderer is not used.
        /// </summary>
        public void OnMapsSdkInitialized(MapsInitializer.Renderer p0)
        {
        }
    }
}
