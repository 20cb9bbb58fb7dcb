// Stand-in for Google Play services as the app calls them: availability (always available),
// the API client, fused location (the host's location from env ANDROID_LOCATION="lat,lng", else
// no fix), tasks, and Maps. The map draws nothing: GoogleMap keeps its markers, polygons,
// polylines and camera; a nominal 1080x1920 viewport gives the projection and the visible
// region; OnMapReady comes after GetMapAsync; the host taps markers through ClickMarker.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Gms.Maps.Model;

namespace Android.Gms.Common
{
    /// <summary>
    /// Keeps an in-memory model of Play services and a map, so the code runs without a device. A
    /// camera update is a function applied to the map's current CameraPosition, and a Projection is
    /// built fresh from that position each time it is read. Markers, polygons and polylines copy
    /// their options when they are added. OnMapReady, OnMapsSdkInitialized and CameraChange are
    /// queued through HostRuntime.Post, so they run only when the host drains its queue. Marker and
    /// map taps reach the app's listeners only when the host calls ClickMarker or ClickMap.
    /// </summary>
    public static class ConnectionResult
    {
        public const int Success = 0;
    }

    public class GoogleApiAvailability : Java.Lang.Object
    {
        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();
        /// <summary>
        /// This stub always reports Success, whatever the device. Play services checks the
        /// installed version and can return error codes such as SERVICE_MISSING.
        /// </summary>
        public int IsGooglePlayServicesAvailable(Context context) => ConnectionResult.Success;
        /// <summary>
        /// Every non-success code counts as user-resolvable here, while Play services treats only
        /// some codes that way.
        /// </summary>
        public bool IsUserResolvableError(int errorCode) => errorCode != ConnectionResult.Success;
        public string GetErrorString(int errorCode) => errorCode == ConnectionResult.Success ? "SUCCESS" : "SERVICE_ERROR_" + errorCode;
    }
}

namespace Android.Gms.Common.Apis
{
    public class Api : Java.Lang.Object
    {
        public Api(string name) { Name = name; }
        public string Name { get; }
    }

    public class GoogleApiClient : Java.Lang.Object
    {
        GoogleApiClient() { }
        public bool IsConnected { get; private set; }
        /// <summary>
        /// Connects at once and calls no connection callbacks. In Play services, Connect is
        /// asynchronous and the client becomes connected later.
        /// </summary>
        public void Connect() => IsConnected = true;

        public class Builder : Java.Lang.Object
        {
            public Builder(Context context) { }
            /// <summary>
            /// The API argument is ignored, so the built client is the same whatever is added. The
            /// real builder records each API for the connection.
            /// </summary>
            public Builder AddApi(Api api) => this;
            public GoogleApiClient Build() => new GoogleApiClient();
        }
    }
}

namespace Android.Gms.Tasks
{
    /// <summary>Nothing registers a listener, so it has no members to write.</summary>
    public interface IOnCompleteListener : Android.Runtime.IJavaObject { }

    /// <summary>A finished Play services task (its result is known when it is made).</summary>
    public class Task : Java.Lang.Object
    {
        internal Task(Java.Lang.Object result, Exception error) { Result = result; Error = error; }
        public bool IsSuccessful => Error == null;
        public Java.Lang.Object Result { get; }
        public Exception Error { get; }
    }
}

namespace Android.Gms.Extensions
{
    public static class TasksExtensions
    {
        public static System.Threading.Tasks.Task<TResult> AsAsync<TResult>(this Android.Gms.Tasks.Task task) where TResult : class, Android.Runtime.IJavaObject
            => task.IsSuccessful ? System.Threading.Tasks.Task.FromResult(task.Result as TResult) : System.Threading.Tasks.Task.FromException<TResult>(task.Error);
    }
}

namespace Android.Gms.Location
{
    public interface IFusedLocationProviderClient : Android.Runtime.IJavaObject
    {
        System.Threading.Tasks.Task<Android.Locations.Location> GetLastLocationAsync();
    }

    public class FusedLocationProviderClient : Java.Lang.Object, IFusedLocationProviderClient
    {
        /// <summary>The device's last fix: env ANDROID_LOCATION="lat,lng", else none (null).</summary>
        static Android.Locations.Location Fix()
        {
            var s = System.Environment.GetEnvironmentVariable("ANDROID_LOCATION")?.Split(',');
            var ci = System.Globalization.CultureInfo.InvariantCulture;
            if (s == null || s.Length != 2 || !double.TryParse(s[0], System.Globalization.NumberStyles.Float, ci, out var lat) || !double.TryParse(s[1], System.Globalization.NumberStyles.Float, ci, out var lng)) return null;
            return new Android.Locations.Location("fused") { Latitude = lat, Longitude = lng, Accuracy = 10 };
        }

        public System.Threading.Tasks.Task<Android.Locations.Location> GetLastLocationAsync() => System.Threading.Tasks.Task.FromResult(Fix());
    }

    public static class LocationServices
    {
        public static Android.Gms.Common.Apis.Api API { get; } = new Android.Gms.Common.Apis.Api("LocationServices.API");
        public static IFusedLocationProviderClient GetFusedLocationProviderClient(Context context) => new FusedLocationProviderClient();
    }
}

namespace Android.Gms.Location.Places
{
    public static class PlacesClass
    {
        public static Android.Gms.Common.Apis.Api GEO_DATA_API { get; } = new Android.Gms.Common.Apis.Api("Places.GEO_DATA_API");
    }
}

namespace Android.Gms.Maps
{
    public interface IOnMapReadyCallback : Android.Runtime.IJavaObject { void OnMapReady(GoogleMap googleMap); }
    public interface IOnMapsSdkInitializedCallback : Android.Runtime.IJavaObject { void OnMapsSdkInitialized(MapsInitializer.Renderer renderer); }

    public class MapsInitializer : Java.Lang.Object
    {
        public static int Initialize(Context context, Renderer preferredRenderer, IOnMapsSdkInitializedCallback callback)
        {
            // The preferred renderer is ignored and Latest is always reported. The Maps SDK may
            // report the legacy renderer instead.
            if (callback != null) HostRuntime.Post(() => callback.OnMapsSdkInitialized(Renderer.Latest));
            return 0;
        }

        public sealed class Renderer : Java.Lang.Object
        {
            readonly string _name;
            Renderer(string name) { _name = name; }
            public static Renderer Latest { get; } = new Renderer("LATEST");
            public override string ToString() => _name;
        }
    }

    public class GoogleMapOptions : Java.Lang.Object
    {
        public int MapType { get; private set; } = GoogleMap.MapTypeNormal;
        public bool CompassEnabled { get; private set; }
        public GoogleMapOptions InvokeMapType(int mapType) { MapType = mapType; return this; }
        public GoogleMapOptions InvokeCompassEnabled(bool enabled) { CompassEnabled = enabled; return this; }
    }

    public class UiSettings : Java.Lang.Object
    {
        public bool MapToolbarEnabled { get; set; } = true;
        public bool MyLocationButtonEnabled { get; set; } = true;
    }

    public class CameraUpdate : Java.Lang.Object
    {
        internal readonly Func<CameraPosition, CameraPosition> Apply;
        internal CameraUpdate(Func<CameraPosition, CameraPosition> apply) { Apply = apply; }
    }

    public static class CameraUpdateFactory
    {
        public static CameraUpdate NewCameraPosition(CameraPosition cameraPosition) => new CameraUpdate(_ => cameraPosition);
        public static CameraUpdate NewLatLng(LatLng latLng) => new CameraUpdate(c => new CameraPosition(latLng, c.Zoom, c.Tilt, c.Bearing));
        public static CameraUpdate NewLatLngBounds(LatLngBounds bounds, int padding) => new CameraUpdate(c => Projection.Fit(bounds, padding, c));
    }

    /// <summary>Web Mercator over a nominal 1080x1920 pixel viewport (density 2.625).</summary>
    public class Projection : Java.Lang.Object
    {
        /// <summary>
        /// The viewport size is fixed here, whereas the Maps SDK projects against the map view's
        /// actual size and the screen density.
        /// </summary>
        internal const int Width = 1080, Height = 1920;
        const double Density = 2.625;
        readonly CameraPosition _camera;
        internal Projection(CameraPosition camera) { _camera = camera; }

        static double WorldSize(float zoom) => 256 * Math.Pow(2, zoom) * Density;
        static double X(double lng) => (lng + 180) / 360;
        static double Y(double lat)
        {
            var s = Math.Sin(Math.Max(-85.05, Math.Min(85.05, lat)) * Math.PI / 180);
            return 0.5 - Math.Log((1 + s) / (1 - s)) / (4 * Math.PI);
        }
        static double Lng(double x) => x * 360 - 180;
        static double Lat(double y) => 90 - 360 * Math.Atan(Math.Exp((y - 0.5) * 2 * Math.PI)) / Math.PI;

        public LatLng FromScreenLocation(Point point)
        {
            var size = WorldSize(_camera.Zoom);
            var x = X(_camera.Target.Longitude) + (point.X - Width / 2.0) / size;
            var y = Y(_camera.Target.Latitude) + (point.Y - Height / 2.0) / size;
            return new LatLng(Lat(y), Lng(x));
        }

        public VisibleRegion VisibleRegion
        {
            get
            {
                var nl = FromScreenLocation(new Point(0, Height));
                var nr = FromScreenLocation(new Point(Width, Height));
                var fl = FromScreenLocation(new Point(0, 0));
                var fr = FromScreenLocation(new Point(Width, 0));
                return new VisibleRegion(nl, nr, fl, fr, new LatLngBounds(nl, fr));
            }
        }

        internal static CameraPosition Fit(LatLngBounds b, int padding, CameraPosition current)
        {
            double x1 = X(b.Southwest.Longitude), x2 = X(b.Northeast.Longitude), y1 = Y(b.Northeast.Latitude), y2 = Y(b.Southwest.Latitude);
            if (x2 < x1) x2 += 1;
            double w = Math.Max(x2 - x1, 1e-9), h = Math.Max(y2 - y1, 1e-9);
            double zx = Math.Log((Width - 2 * padding) / (256 * Density * w), 2), zy = Math.Log((Height - 2 * padding) / (256 * Density * h), 2);
            var zoom = (float)Math.Max(2, Math.Min(21, Math.Min(zx, zy)));
            var center = new LatLng(Lat((y1 + y2) / 2), Lng(((x1 + x2) / 2) % 1));
            return new CameraPosition(center, zoom, current.Tilt, current.Bearing);
        }
    }

    /// <summary>The map's state: markers, shapes and camera. It draws nothing.</summary>
    public class GoogleMap : Java.Lang.Object
    {
        public const int MapTypeNone = 0, MapTypeNormal = 1, MapTypeSatellite = 2, MapTypeTerrain = 3, MapTypeHybrid = 4;

        readonly List<Marker> _markers = new List<Marker>();
        readonly List<Polygon> _polygons = new List<Polygon>();
        readonly List<Polyline> _polylines = new List<Polyline>();
        IOnMarkerClickListener _markerListener;
        IOnMapClickListener _mapListener;

        internal GoogleMap(GoogleMapOptions options)
        {
            MapType = options?.MapType ?? MapTypeNormal;
            CameraPosition = new CameraPosition(new LatLng(0, 0), 2, 0, 0);
            Current = this;
        }

        /// <summary>The map made last (host).</summary>
        public static GoogleMap Current { get; private set; }

        public int MapType { get; set; }
        public CameraPosition CameraPosition { get; private set; }
        public UiSettings UiSettings { get; } = new UiSettings();
        public bool MyLocationEnabled { get; set; }
        public MapStyleOptions Style { get; private set; }
        public Projection Projection => new Projection(CameraPosition);
        public IReadOnlyList<Marker> Markers => _markers.ToList();
        public IReadOnlyList<Polygon> Polygons => _polygons.ToList();

        public event EventHandler<CameraChangeEventArgs> CameraChange;

        public Marker AddMarker(MarkerOptions options) { var m = new Marker(options); _markers.Add(m); return m; }
        public Polygon AddPolygon(PolygonOptions options) { var p = new Polygon(options); _polygons.Add(p); return p; }
        public Polyline AddPolyline(PolylineOptions options) { var p = new Polyline(options); _polylines.Add(p); return p; }
        public void Clear() { _markers.Clear(); _polygons.Clear(); _polylines.Clear(); }
        /// <summary>
        /// This stub always accepts the style. The Maps SDK returns false when the style JSON
        /// cannot be parsed.
        /// </summary>
        public bool SetMapStyle(MapStyleOptions style) { Style = style; return true; }
        public void SetOnMarkerClickListener(IOnMarkerClickListener listener) => _markerListener = listener;
        public void SetOnMapClickListener(IOnMapClickListener listener) => _mapListener = listener;

        public void MoveCamera(CameraUpdate update) => SetCamera(update.Apply(CameraPosition));
        /// <summary>
        /// Jumps to the new position at once, the same as MoveCamera. The Maps SDK moves the camera
        /// there gradually over a short animation.
        /// </summary>
        public void AnimateCamera(CameraUpdate update) => SetCamera(update.Apply(CameraPosition));

        /// <summary>The camera moves (by the app, or by the user through the host): the change is reported after the current work.</summary>
        public void SetCamera(CameraPosition position)
        {
            CameraPosition = position;
            HostRuntime.Post(() =>
            {
                CameraChange?.Invoke(this, new CameraChangeEventArgs(CameraPosition));
            });
        }

        /// <summary>The user taps a marker (host): the listener, else the camera centres on it.</summary>
        public bool ClickMarker(Marker marker)
        {
            bool handled = _markerListener?.OnMarkerClick(marker) ?? false;
            if (!handled) { marker.ShowInfoWindow(); AnimateCamera(CameraUpdateFactory.NewLatLng(marker.Position)); }
            return handled;
        }

        /// <summary>The user taps the map at a place (host).</summary>
        public void ClickMap(LatLng point)
        {
            _mapListener?.OnMapClick(point);
        }

        public interface IOnMarkerClickListener : Android.Runtime.IJavaObject { bool OnMarkerClick(Marker marker); }
        public interface IOnMapClickListener : Android.Runtime.IJavaObject { void OnMapClick(LatLng point); }

        public class CameraChangeEventArgs : EventArgs { public CameraChangeEventArgs(CameraPosition position) { Position = position; } public CameraPosition Position { get; } }
    }

    /// <summary>The view a map fragment shows; the host finds the map through it.</summary>
    public class MapView : FrameLayout
    {
        public MapView(Context context, GoogleMapOptions options) : base(context) { Map = new GoogleMap(options); }
        public GoogleMap Map { get; internal set; }
        public void GetMapAsync(IOnMapReadyCallback callback) { Map ??= new GoogleMap(null); HostRuntime.Post(() => callback.OnMapReady(Map)); }
        public override string Describe() => Map == null ? "map" : $"map at {Map.CameraPosition.Target} zoom {Map.CameraPosition.Zoom:0.#}, {Map.Markers.Count} markers, {Map.Polygons.Count} polygons";
    }

    public class SupportMapFragment : AndroidX.Fragment.App.Fragment
    {
        GoogleMapOptions _options;
        MapView _view;
        public static SupportMapFragment NewInstance(GoogleMapOptions options) => new SupportMapFragment { _options = options };

        MapView MapViewOf => _view ??= new MapView(Context ?? HostRuntime.Application, _options);

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => MapViewOf;

        /// <summary>OnMapReady comes after the current work, as on a device.</summary>
        public void GetMapAsync(IOnMapReadyCallback callback) => MapViewOf.GetMapAsync(callback);
    }
}

namespace Android.Gms.Maps.Model
{
    public class LatLng : Java.Lang.Object
    {
        public LatLng(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
        public double Latitude { get; }
        public double Longitude { get; }
        public override bool Equals(object obj) => obj is LatLng o && o.Latitude == Latitude && o.Longitude == Longitude;
        public override int GetHashCode() => HashCode.Combine(Latitude, Longitude);
        public override string ToString() => string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.#####},{1:0.#####})", Latitude, Longitude);
    }

    public class LatLngBounds : Java.Lang.Object
    {
        public LatLngBounds(LatLng southwest, LatLng northeast) { Southwest = southwest; Northeast = northeast; }
        public LatLng Southwest { get; }
        public LatLng Northeast { get; }
        public LatLng Center => new LatLng((Southwest.Latitude + Northeast.Latitude) / 2,
            Southwest.Longitude <= Northeast.Longitude ? (Southwest.Longitude + Northeast.Longitude) / 2 : ((Southwest.Longitude + Northeast.Longitude + 360) / 2) % 360 - (((Southwest.Longitude + Northeast.Longitude + 360) / 2) % 360 > 180 ? 360 : 0));
        public bool Contains(LatLng p) => p.Latitude >= Southwest.Latitude && p.Latitude <= Northeast.Latitude &&
            (Southwest.Longitude <= Northeast.Longitude ? p.Longitude >= Southwest.Longitude && p.Longitude <= Northeast.Longitude : p.Longitude >= Southwest.Longitude || p.Longitude <= Northeast.Longitude);
    }

    public class VisibleRegion : Java.Lang.Object
    {
        public VisibleRegion(LatLng nearLeft, LatLng nearRight, LatLng farLeft, LatLng farRight, LatLngBounds bounds) { NearLeft = nearLeft; NearRight = nearRight; FarLeft = farLeft; FarRight = farRight; LatLngBounds = bounds; }
        public LatLng NearLeft { get; }
        public LatLng NearRight { get; }
        public LatLng FarLeft { get; }
        public LatLng FarRight { get; }
        public LatLngBounds LatLngBounds { get; }
    }

    public class CameraPosition : Java.Lang.Object
    {
        public CameraPosition(LatLng target, float zoom, float tilt, float bearing) { Target = target; Zoom = zoom; Tilt = tilt; Bearing = bearing; }
        public LatLng Target { get; }
        public float Zoom { get; }
        public float Tilt { get; }
        public float Bearing { get; }
        public static Builder InvokeBuilder() => new Builder();

        public class Builder : Java.Lang.Object
        {
            LatLng _target = new LatLng(0, 0);
            float _zoom;
            public Builder Target(LatLng target) { _target = target; return this; }
            public Builder Zoom(float zoom) { _zoom = zoom; return this; }
            public CameraPosition Build() => new CameraPosition(_target, _zoom, 0, 0);
        }
    }

    public class BitmapDescriptor : Java.Lang.Object
    {
        internal BitmapDescriptor(string name) { Name = name; }
        public string Name { get; }
        public override string ToString() => Name;
    }

    public static class BitmapDescriptorFactory
    {
        public static BitmapDescriptor FromResource(int resourceId) => new BitmapDescriptor(Android.ResourceTable.NameOfAny(resourceId) ?? "#" + resourceId);
    }

    public class MapStyleOptions : Java.Lang.Object
    {
        public MapStyleOptions(string json) { Json = json; }
        public string Json { get; }
        public static MapStyleOptions LoadRawResourceStyle(Context context, int resourceId)
        {
            using var reader = new System.IO.StreamReader(context.Resources.OpenRawResource(resourceId));
            return new MapStyleOptions(reader.ReadToEnd());
        }
    }

    public class MarkerOptions : Java.Lang.Object
    {
        public LatLng Position { get; private set; }
        public BitmapDescriptor Icon { get; private set; }
        public float AnchorU { get; private set; } = 0.5f;
        public float AnchorV { get; private set; } = 1f;
        public MarkerOptions SetPosition(LatLng position) { Position = position; return this; }
        public MarkerOptions SetIcon(BitmapDescriptor icon) { Icon = icon; return this; }
        public MarkerOptions Anchor(float u, float v) { AnchorU = u; AnchorV = v; return this; }
    }

    public class Marker : Java.Lang.Object
    {
        static int _next;
        internal Marker(MarkerOptions o)
        {
            Id = "m" + System.Threading.Interlocked.Increment(ref _next);
            Position = o.Position; Icon = o.Icon;
        }
        public string Id { get; }
        public LatLng Position { get; set; }
        public string Title { get; set; }
        public string Snippet { get; set; }
        public BitmapDescriptor Icon { get; private set; }
        public Java.Lang.Object Tag { get; set; }
        public bool Visible { get; set; } = true;
        public bool IsInfoWindowShown { get; private set; }
        public void SetIcon(BitmapDescriptor icon) => Icon = icon;
        /// <summary>
        /// Does nothing here, so the anchor set through MarkerOptions stays in effect. On a device
        /// this call changes which point of the icon sits on the marker's position.
        /// </summary>
        public void SetAnchor(float u, float v) { }
        public void ShowInfoWindow() => IsInfoWindowShown = true;
        public override string ToString() => $"{Id} {Title} {Position} {Icon}";
    }

    public class PolygonOptions : Java.Lang.Object
    {
        internal readonly List<LatLng> PointList = new List<LatLng>();
        public int FillColor { get; private set; }
        public int StrokeColor { get; private set; }
        public float StrokeWidth { get; private set; }
        public PolygonOptions Add(LatLng point) { PointList.Add(point); return this; }
        public PolygonOptions InvokeFillColor(int color) { FillColor = color; return this; }
        public PolygonOptions InvokeStrokeColor(int color) { StrokeColor = color; return this; }
        public PolygonOptions InvokeStrokeWidth(float width) { StrokeWidth = width; return this; }
    }

    public class Polygon : Java.Lang.Object
    {
        internal Polygon(PolygonOptions o) { Points = o.PointList.ToList(); FillColor = o.FillColor; StrokeColor = o.StrokeColor; StrokeWidth = o.StrokeWidth; }
        public IList<LatLng> Points { get; set; }
        public int FillColor { get; set; }
        public int StrokeColor { get; set; }
        public float StrokeWidth { get; set; }
    }

    public class PolylineOptions : Java.Lang.Object
    {
        internal readonly List<LatLng> PointList = new List<LatLng>();
        public int Color { get; private set; }
        public float Width { get; private set; }
        public PolylineOptions Add(LatLng point) { PointList.Add(point); return this; }
        public PolylineOptions InvokeColor(int color) { Color = color; return this; }
        public PolylineOptions InvokeWidth(float width) { Width = width; return this; }
    }

    public class Polyline : Java.Lang.Object
    {
        internal Polyline(PolylineOptions o) { Points = o.PointList.ToList(); Color = o.Color; Width = o.Width; }
        public IList<LatLng> Points { get; set; }
        public int Color { get; set; }
        public float Width { get; set; }
    }

}
