// Stand-in for the libraries the app binds besides AndroidX: Firebase (the app, instance id with
// a device token, messaging whose messages the host delivers), Glide (records the image URL on
// the ImageView), Material components (NavigationView with its menu and header, Snackbar recorded
// in HostRuntime.Snackbars, text fields, floating action buttons), the Play install referrer
// (answers Ok with the referrer from env ANDROID_INSTALL_REFERRER), PhotoView, and the Maui
// app-model members only the app uses (AppActions, MainThread, Platform).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Firebase
{
    public class FirebaseApp : Java.Lang.Object
    {
        public static FirebaseApp Instance { get; private set; }
        public static FirebaseApp InitializeApp(Context context) => Instance ??= new FirebaseApp();
    }
}

namespace Firebase.Iid
{
    public interface IInstanceIdResult : Android.Runtime.IJavaObject
    {
        string Token { get; }
    }

    public class FirebaseInstanceId : Java.Lang.Object
    {
        sealed class Result : Java.Lang.Object, IInstanceIdResult
        {
            public string Token { get; init; }
        }

        public static FirebaseInstanceId Instance { get; } = new FirebaseInstanceId();
        /// <summary>
        /// The instance id here is a fixed string derived from the package and machine name, so it
        /// is the same on every run and every install. The real Firebase instance id is generated
        /// for each app install.
        /// </summary>
        public string Id => Android.ResourceTable.StableId("iid:" + HostRuntime.PackageName + System.Environment.MachineName, 11);
        /// <summary>This device's push token: env FIREBASE_TOKEN, else one derived from the package and machine.</summary>
        public string Token => System.Environment.GetEnvironmentVariable("FIREBASE_TOKEN") ?? Id + ":APA91b" + Android.ResourceTable.StableId("fcm:" + HostRuntime.PackageName + System.Environment.MachineName, 64);
        public Android.Gms.Tasks.Task GetInstanceId() => new Android.Gms.Tasks.Task(new Result { Token = Token }, null);
    }
}

namespace Firebase.Messaging
{
    public class RemoteMessage : Java.Lang.Object
    {
        readonly Notification _notification;
        public RemoteMessage(string from, string title, string body, IDictionary<string, string> data)
        {
            From = from;
            Data = data ?? new Dictionary<string, string>();
            _notification = title == null && body == null ? null : new Notification(title, body);
        }
        public string From { get; }
        public IDictionary<string, string> Data { get; }
        public Notification GetNotification() => _notification;

        public class Notification : Java.Lang.Object
        {
            internal Notification(string title, string body) { Title = title; Body = body; }
            public string Title { get; }
            public string Body { get; }
        }
    }

    public class FirebaseMessagingService : Service
    {
        public virtual void OnMessageReceived(RemoteMessage message) { }
        public virtual void OnNewToken(string token) { }

        /// <summary>
        /// Takes the first non-abstract subclass found in any loaded assembly and makes a new
        /// instance for each delivery. On a device the system runs the service that the manifest
        /// declares, so if several subclasses exist here, only one of them gets the calls.
        /// </summary>
        static FirebaseMessagingService Create()
        {
            var type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(HostRuntime.SafeTypes)
                .FirstOrDefault(t => typeof(FirebaseMessagingService).IsAssignableFrom(t) && t != typeof(FirebaseMessagingService) && !t.IsAbstract);
            return type == null ? null : (FirebaseMessagingService)Activator.CreateInstance(type);
        }

        /// <summary>A push message arrives (host): the app's messaging service handles it.</summary>
        public static bool DeliverMessage(RemoteMessage message)
        {
            var service = Create();
            if (service == null) return false;
            service.OnMessageReceived(message);
            return true;
        }

        /// <summary>The token changes (host).</summary>
        public static bool DeliverNewToken(string token)
        {
            var service = Create();
            if (service == null) return false;
            service.OnNewToken(token);
            return true;
        }
    }
}

namespace Bumptech.Glide.Request.Target
{
    public interface ITarget : Android.Runtime.IJavaObject { }
}

namespace Bumptech.Glide.Request
{
    public interface IFutureTarget : Bumptech.Glide.Request.Target.ITarget
    {
        Java.Lang.Object Get();
    }

    public class RequestOptions : Java.Lang.Object
    {
        public bool IsCenterCrop { get; private set; }
        public bool IsCircleCrop { get; private set; }
        public int PlaceholderId { get; private set; }
        public int ErrorId { get; private set; }
        public RequestOptions CenterCrop() { IsCenterCrop = true; return this; }
        public RequestOptions CircleCrop() { IsCircleCrop = true; return this; }
        public RequestOptions Placeholder(int resourceId) { PlaceholderId = resourceId; return this; }
        public RequestOptions Error(int resourceId) { ErrorId = resourceId; return this; }
    }
}

namespace Bumptech.Glide
{
    using Bumptech.Glide.Request;
    using Bumptech.Glide.Request.Target;

    public static class Glide
    {
        public static RequestManager With(Context context) => new RequestManager(context);
        public static RequestManager With(Android.App.Activity activity) => new RequestManager(activity);
    }

    public class RequestManager : Java.Lang.Object
    {
        readonly Context _context;
        internal RequestManager(Context context) { _context = context; }
        public RequestBuilder Load(string url) => new RequestBuilder(false).Load(url);
        public RequestBuilder Load(int resourceId) => new RequestBuilder(false).Load(resourceId);
        public RequestBuilder AsBitmap() => new RequestBuilder(true);
        public void Clear(View view) { if (view is ImageView iv) iv.SetImageDrawable(null); }
        public void Clear(ITarget target) { if (target is ViewTarget vt) Clear(vt.View); }
    }

    public class ViewTarget : Java.Lang.Object, ITarget
    {
        internal ViewTarget(ImageView view) { View = view; }
        public ImageView View { get; }
    }

    /// <summary>A load: Into puts the URL (or resource) in the view; no bytes are fetched.</summary>
    public class RequestBuilder : Java.Lang.Object
    {
        readonly bool _bitmap;
        string _url;
        int _resource;
        RequestOptions _options = new RequestOptions();
        internal RequestBuilder(bool bitmap) { _bitmap = bitmap; }

        public RequestBuilder Load(string url) { _url = url; _resource = 0; return this; }
        public RequestBuilder Load(int resourceId) { _resource = resourceId; _url = null; return this; }
        public RequestBuilder Apply(RequestOptions options) { _options = options ?? _options; return this; }

        /// <summary>
        /// Only the URL, resource or ErrorId is used here; the placeholder, centre-crop and
        /// circle-crop options are stored but never applied to the view. Real Glide shows the
        /// placeholder while it loads and shows the error drawable when a load fails.
        /// </summary>
        public ViewTarget Into(ImageView view)
        {
            if (!string.IsNullOrEmpty(_url)) { view.SetImageDrawable(null); view.ImageUrl = _url; }
            else if (_resource != 0) view.SetImageResource(_resource);
            else if (_options.ErrorId != 0) view.SetImageResource(_options.ErrorId);
            else view.SetImageDrawable(null);
            return new ViewTarget(view);
        }

        /// <summary>The bitmap is filled from the URL (its source is recorded).</summary>
        public void Into(Bitmap bitmap) { if (bitmap != null) bitmap.Source = _url ?? Android.ResourceTable.NameOfAny(_resource); }

        public IFutureTarget Submit() => new Future(_url, _resource);

        sealed class Future : Java.Lang.Object, IFutureTarget
        {
            readonly string _source;
            public Future(string url, int resource) { _source = url ?? Android.ResourceTable.NameOfAny(resource); }
            /// <summary>
            /// Returns at once a 1 by 1 bitmap that only records its source. The real Get blocks
            /// until the image has been fetched and decoded, and throws if the load fails.
            /// </summary>
            public Java.Lang.Object Get() => new Bitmap(1, 1, _source);
        }
    }
}

namespace Google.Android.Material.Navigation
{
    /// <summary>A navigation drawer: its header view(s) and its menu (app:menu); the host picks items with PerformItem.</summary>
    public class NavigationView : FrameLayout
    {
        global::Android.Views.Menu _menu = new global::Android.Views.Menu();
        readonly List<View> _headers = new List<View>();

        public NavigationView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public IMenu Menu => _menu;
        public event EventHandler<NavigationItemSelectedEventArgs> NavigationItemSelected;

        public View GetHeaderView(int index) => index >= 0 && index < _headers.Count ? _headers[index] : null;
        public View InflateHeaderView(int res)
        {
            var header = LayoutInflater.From(Context).Inflate(res, this, false);
            _headers.Add(header);
            AddView(header, _headers.Count - 1);
            return header;
        }

        /// <summary>The user picks a menu item (host).</summary>
        public bool PerformItem(int itemId)
        {
            var item = _menu.FindItem(itemId);
            if (item == null || !item.IsVisible || !item.IsEnabled) return false;
            bool handled = false;
            if (NavigationItemSelected != null) { var e = new NavigationItemSelectedEventArgs(true, item); NavigationItemSelected(this, e); handled |= e.Handled; }
            return handled;
        }

        internal override void ApplyAttributes(global::Android.Views.AttributeSet a)
        {
            base.ApplyAttributes(a);
            var menu = global::Android.ResourceTable.ResolveReference(a.Get("menu"));
            if (menu != 0) _menu = global::Android.Views.Menu.Load(menu);
            var header = global::Android.ResourceTable.ResolveReference(a.Get("headerLayout"));
            if (header != 0) InflateHeaderView(header);
        }

        public override string Describe() => "menu: " + string.Join(", ", _menu.AllItems().Where(i => i.IsVisible).Select(i => (i.IdName ?? "?") + "=" + i.TitleFormatted));

        public class NavigationItemSelectedEventArgs : EventArgs
        {
            public NavigationItemSelectedEventArgs(bool handled, IMenuItem menuItem) { Handled = handled; MenuItem = menuItem; }
            public bool Handled { get; set; }
            public IMenuItem MenuItem { get; }
        }
    }
}

namespace Google.Android.Material.Snackbar
{
    public class Snackbar : Java.Lang.Object
    {
        public const int LengthIndefinite = -2;
        public const int LengthShort = -1;
        Action<View> _action;

        Snackbar(View anchor, string text, int duration) { Anchor = anchor; Text = text; Duration = duration; View = new FrameLayout(anchor?.Context ?? HostRuntime.Application); }

        public View Anchor { get; }
        public string Text { get; set; }
        public int Duration { get; set; }
        public string ActionText { get; private set; }
        /// <summary>The snackbar's own view (its colours are kept, nothing else).</summary>
        public View View { get; }
        public bool IsShown { get; private set; }

        /// <summary>
        /// A null view is accepted here and the Application context is used instead. The real Make
        /// throws when it finds no suitable parent from the given view.
        /// </summary>
        public static Snackbar Make(View view, int resId, int duration) => new Snackbar(view, (view?.Context ?? HostRuntime.Application).GetString(resId), duration);

        public Snackbar SetAction(string text, Action<View> action) { ActionText = text; _action = action; return this; }
        public Snackbar SetAction(int resId, Action<View> action) => SetAction((Anchor?.Context ?? HostRuntime.Application).GetString(resId), action);

        public void Show()
        {
            IsShown = true;
            lock (HostRuntime.Snackbars) HostRuntime.Snackbars.Add(this);
            // A timed snackbar goes away by itself, as on a device (short 1.5 s, long (0) 2.75 s, or the given ms).
            if (Duration != LengthIndefinite) HostRuntime.PostDelayed(Dismiss, Duration == LengthShort ? 1500 : Duration == 0 ? 2750 : Duration);
            HostRuntime.WriteLog("I/Snackbar: " + Text + (ActionText != null ? " [" + ActionText + "]" : ""));
        }

        public void Dismiss()
        {
            IsShown = false;
            lock (HostRuntime.Snackbars) HostRuntime.Snackbars.Remove(this);
        }

        /// <summary>The user taps the snackbar's action (host).</summary>
        public void PerformAction()
        {
            // Here the snackbar is dismissed before the action runs, and the action is given the
            // snackbar's own view. On a device the action runs first, is given the tapped action
            // button, and the dismiss follows.
            var action = _action;
            Dismiss();
            action?.Invoke(View);
        }
    }
}

namespace Google.Android.Material.TextField
{
    /// <summary>A text field: the edit text added to it sits in an inner frame, as on a device; Error is the shown error.</summary>
    public class TextInputLayout : LinearLayout
    {
        FrameLayout _frame;
        public TextInputLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public string Error { get; set; }
        public string Hint { get; set; }

        public override void AddView(View child, int index)
        {
            if (child is EditText)
            {
                if (_frame == null) { _frame = new FrameLayout(Context); base.AddView(_frame, -1); }
                _frame.AddView(child);
                return;
            }
            base.AddView(child, index);
        }

        internal override void ApplyAttributes(global::Android.Views.AttributeSet a)
        {
            base.ApplyAttributes(a);
            var h = a.Get("hint");
            if (h != null) Hint = global::Android.ResourceTable.ResolveText(h);
        }

        public override string Describe() => (Hint ?? "") + (string.IsNullOrEmpty(Error) ? "" : " error: " + Error);
    }

    public class TextInputEditText : EditText
    {
        public TextInputEditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}

namespace Google.Android.Material.FloatingActionButton
{
    public class FloatingActionButton : ImageButton
    {
        public FloatingActionButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}

namespace Xamarin.Android.InstallReferrer.Api
{
    public interface IInstallReferrerStateListener : global::Android.Runtime.IJavaObject
    {
        void OnInstallReferrerSetupFinished(int responseCode);
    }

    public class ReferrerDetails : Java.Lang.Object
    {
        internal ReferrerDetails(string referrer) { InstallReferrer = referrer; }
        public string InstallReferrer { get; }
    }

    /// <summary>The Play Store's install referrer: Ok with env ANDROID_INSTALL_REFERRER, else the organic-install referrer.</summary>
    public class InstallReferrerClient : Java.Lang.Object
    {
        bool _ready;
        InstallReferrerClient() { }

        public static Builder NewBuilder(Context context) => new Builder();

        /// <summary>
        /// Here the answer is always Ok, posted to the host's queue. InstallReferrer can be read as
        /// soon as this returns, even before the listener has run. The real client is ready only
        /// once it has connected, and can answer ServiceUnavailable or FeatureNotSupported.
        /// </summary>
        public void StartConnection(IInstallReferrerStateListener listener)
        {
            _ready = true;
            HostRuntime.Post(() => listener.OnInstallReferrerSetupFinished(InstallReferrerResponse.Ok));
        }

        public void EndConnection() => _ready = false;

        public ReferrerDetails InstallReferrer
        {
            get
            {
                if (!_ready) throw new Java.Lang.IllegalStateException("Service not connected. Please start a connection before using the service.");
                return new ReferrerDetails(System.Environment.GetEnvironmentVariable("ANDROID_INSTALL_REFERRER") ?? "utm_source=google-play&utm_medium=organic");
            }
        }

        public class Builder : Java.Lang.Object
        {
            public InstallReferrerClient Build() => new InstallReferrerClient();
        }

        public static class InstallReferrerResponse
        {
            public const int Ok = 0;
            public const int ServiceUnavailable = 1;
            public const int FeatureNotSupported = 2;
        }
    }
}

namespace ImageViews.Photo
{
    /// <summary>A zoomable image: here a plain image view.</summary>
    public class PhotoView : ImageView
    {
        public PhotoView(Context context) : base(context) { }
    }
}

namespace Microsoft.Maui.ApplicationModel
{
    public class AppAction
    {
        public AppAction(string id, string title, string subtitle = null, string icon = null) { Id = id; Title = title; Subtitle = subtitle; Icon = icon; }
        public string Id { get; set; }
        public string Title { get; set; }
        public string Subtitle { get; set; }
        public string Icon { get; set; }
    }

    public class AppActionEventArgs : EventArgs
    {
        public AppActionEventArgs(AppAction appAction) { AppAction = appAction; }
        public AppAction AppAction { get; }
    }

    /// <summary>Home-screen shortcuts: the app's list is kept; launching through one (an IntentAction intent with ExtraAppActionId) raises OnAppAction via Platform.</summary>
    public static class AppActions
    {
        public const string IntentAction = "ACTION_XE_APP_ACTION";
        public const string ExtraAppActionId = "EXTRA_XE_APP_ACTION_ID";
        static List<AppAction> _actions = new List<AppAction>();

        public static event EventHandler<AppActionEventArgs> OnAppAction;
        public static Task SetAsync(params AppAction[] actions) => SetAsync((IEnumerable<AppAction>)actions);
        public static Task SetAsync(IEnumerable<AppAction> actions) { _actions = actions.ToList(); return Task.CompletedTask; }

        internal static void Handle(Intent intent)
        {
            if (intent?.Action != IntentAction) return;
            var id = intent.GetStringExtra(ExtraAppActionId);
            if (id == null) return;
            var action = _actions.FirstOrDefault(a => a.Id == id) ?? new AppAction(id, id);
            intent.RemoveExtra(ExtraAppActionId);
            OnAppAction?.Invoke(null, new AppActionEventArgs(action));
        }
    }

    public static class MainThread
    {
        public static void BeginInvokeOnMainThread(Action action) => HostRuntime.RunOnMain(action);
    }

    public static class Platform
    {
        public static void OnResume(Android.App.Activity activity = null) => AppActions.Handle(activity?.Intent);
        public static void OnNewIntent(Intent intent) => AppActions.Handle(intent);
    }
}
