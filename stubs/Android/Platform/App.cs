// Stand-in for Android.App: Activity (lifecycle driven by HostRuntime), Application, Service,
// dialogs (recorded in HostRuntime.Dialogs, buttons pressed by the host), notifications (recorded
// in HostRuntime.Notifications), PendingIntent and the manifest attributes.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    /// <summary>
    /// The Activity, Dialog and PendingIntent types keep only flags and state locally and hand
    /// starting, finishing, showing and sending to HostRuntime, so a host reads the outcome from
    /// HostRuntime's lists rather than from a screen.
    /// </summary>
    public enum Result { Canceled = 0, Ok = -1 }

    public class Activity : ContextThemeWrapper
    {
        public enum LifeState { Initialized, Created, Started, Resumed, Paused, Stopped, Destroyed }

        FrameLayout _decor;
        internal Activity Caller;
        internal AndroidX.Fragment.App.Fragment CallerFragment;
        internal int RequestCode = -1;
        internal bool NoHistory;
        internal bool FinishingFlag;
        internal Result ResultCode = Result.Canceled;
        internal Intent ResultData;

        public Activity() { }

        public LifeState State { get; private set; }
        public Intent Intent { get; set; }
        public bool IsFinishing => FinishingFlag;
        public bool IsDestroyed => State == LifeState.Destroyed;
        public string Title { get; set; }

        /// <summary>The window's root view (android:id/content); the content view is its child.</summary>
        public FrameLayout DecorView => _decor ??= new FrameLayout(this) { Id = Android.Resource.Id.Content, Height = 2340 };

        /// <summary>
        /// Only OnCreate and OnResume are overridable here. Start, pause, stop and destroy change
        /// State and dispatch to fragments without an app callback, unlike Android, which also
        /// calls OnStart, OnPause, OnStop and OnDestroy.
        /// </summary>
        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnResume() { }
        protected virtual void OnNewIntent(Intent intent) { }
        protected virtual void OnActivityResult(int requestCode, [Android.Runtime.GeneratedEnum] Result resultCode, Intent data) { }
        public virtual void OnBackPressed() => Finish();
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [Android.Runtime.GeneratedEnum] Android.Content.PM.Permission[] grantResults) { }

        // Lifecycle steps, run by HostRuntime on the main thread.
        internal void PerformCreate(Bundle state)
        {
            Title ??= ResourceTable.ResolveText(GetType().GetCustomAttributes(typeof(ActivityAttribute), true).Cast<ActivityAttribute>().FirstOrDefault()?.Label);
            State = LifeState.Created;
            OnCreate(state);
            DispatchFragments(LifeState.Created);
        }
        internal void PerformStart() { State = LifeState.Started; DispatchFragments(LifeState.Started); }
        internal void PerformRestart() { if (State == LifeState.Stopped) PerformStart(); }
        internal void PerformResume()
        {
            if (State == LifeState.Resumed) return;
            if (State == LifeState.Stopped) PerformRestart();
            State = LifeState.Resumed; OnResume(); DispatchFragments(LifeState.Resumed);
        }
        internal void PerformPause() { if (State != LifeState.Resumed) return; State = LifeState.Paused; DispatchFragments(LifeState.Paused); }
        internal void PerformStop() { if (State == LifeState.Resumed) PerformPause(); if (State != LifeState.Paused && State != LifeState.Started) return; State = LifeState.Stopped; DispatchFragments(LifeState.Stopped); }
        internal void PerformDestroy()
        {
            if (State == LifeState.Destroyed) return;
            if (State == LifeState.Resumed || State == LifeState.Paused || State == LifeState.Started) PerformStop();
            DispatchFragments(LifeState.Destroyed);
            State = LifeState.Destroyed;
            foreach (var d in HostRuntime.Dialogs.Where(d => d.Context is Context c && OwnerOf(c) == this).ToList()) d.Dismiss();
        }
        internal void PerformNewIntent(Intent intent) => OnNewIntent(intent);
        internal void DeliverResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);
        internal virtual void DispatchFragments(LifeState state) { }

        static Activity OwnerOf(Context c)
        {
            for (int i = 0; c != null && i < 10; i++)
            {
                if (c is Activity a) return a;
                c = (c as ContextWrapper)?.BaseContext;
            }
            return null;
        }

        public void SetContentView(int layoutResID)
        {
            DecorView.RemoveAllViews();
            LayoutInflater.From(this).Inflate(layoutResID, DecorView, true);
        }

        public View FindViewById(int id) => DecorView.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => DecorView.FindViewById<T>(id);

        public override void StartActivity(Intent intent) => HostRuntime.StartActivity(this, intent, -1, this, null);
        public virtual void StartActivityForResult(Intent intent, int requestCode) => HostRuntime.StartActivity(this, intent, requestCode, this, null);
        public void SetResult(Result resultCode) { ResultCode = resultCode; ResultData = null; }
        public void SetResult(Result resultCode, Intent data) { ResultCode = resultCode; ResultData = data; }
        public virtual void Finish()
        {
            if (FinishingFlag) return;
            FinishingFlag = true;
            HostRuntime.Finish(this);
        }
        public virtual void Recreate() => HostRuntime.Recreate(this);
        public void RunOnUiThread(Action action) => HostRuntime.RunOnMain(action);

        internal void RequestPermissionsFromHost(string[] permissions, int requestCode)
        {
            // Every requested permission gets the same answer, taken from
            // HostRuntime.GrantPermissions, and no dialog is shown. On Android the user answers
            // each permission separately. The result is still posted, not called inline, so it
            // arrives after the request returns.
            var results = permissions.Select(_ => HostRuntime.GrantPermissions ? Android.Content.PM.Permission.Granted : Android.Content.PM.Permission.Denied).ToArray();
            if (HostRuntime.GrantPermissions) foreach (var p in permissions) HostRuntime.GrantedPermissions.Add(p);
            HostRuntime.Post(() => OnRequestPermissionsResult(requestCode, permissions, results));
        }

        public override string ToString() => GetType().Name;
    }

    public class Application : ContextWrapper
    {
        /// <summary>The application's context.</summary>
        public static new Android.Content.Context Context => HostRuntime.Application;
    }

    public class Service : ContextWrapper
    {
        public Service() : base(HostRuntime.Application) { }
    }

    public class Dialog : Java.Lang.Object
    {
        FrameLayout _content;

        public Dialog(Context context) : this(context, 0) { }
        public Dialog(Context context, int themeResId) { Context = context; ThemeResId = themeResId; }

        public Context Context { get; }
        public int ThemeResId { get; }
        public bool IsShowing { get; private set; }
        public bool Cancelable { get; private set; } = true;
        public string Title { get; protected set; }
        public FrameLayout ContentView => _content ??= new FrameLayout(Context);
        public event EventHandler DismissEvent;

        public void SetTitle(string title) => Title = title;
        public void SetCancelable(bool flag) => Cancelable = flag;
        public void SetContentView(View view) { ContentView.RemoveAllViews(); ContentView.AddView(view); }
        public View FindViewById(int id) => ContentView.FindViewById(id);

        public virtual void Show()
        {
            // A device throws when a dialog is made off the main thread, and the app crashes.
            if (!HostRuntime.IsMainThread) { lock (HostRuntime.Errors) HostRuntime.Errors.Add(new Java.Lang.RuntimeException("Can't create handler inside thread that has not called Looper.prepare()")); return; }
            if (IsShowing) return;
            IsShowing = true;
            lock (HostRuntime.Dialogs) HostRuntime.Dialogs.Add(this);
        }

        public void Dismiss()
        {
            if (!IsShowing) return;
            IsShowing = false;
            lock (HostRuntime.Dialogs) HostRuntime.Dialogs.Remove(this);
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }

        public void Cancel()
        {
            // Here Cancel does nothing when the dialog is not cancelable. On Android, Cancel
            // always cancels and dismisses the dialog, and the cancelable flag only governs the
            // back key and touches outside it.
            if (!Cancelable || !IsShowing) return;
            Dismiss();
        }

        /// <summary>Button texts by which (Positive, Negative, Neutral) the user can press.</summary>
        public virtual IReadOnlyDictionary<DialogButtonType, string> Buttons => new Dictionary<DialogButtonType, string>();
        /// <summary>The user presses a button (host).</summary>
        public virtual void PerformButton(DialogButtonType which) => Dismiss();
        /// <summary>Text a host shows for the dialog.</summary>
        public virtual string Describe() => Title ?? GetType().Name;
    }

    public class AlertDialog : Dialog
    {
        internal readonly Dictionary<DialogButtonType, (string text, EventHandler<DialogClickEventArgs> handler)> ButtonMap = new Dictionary<DialogButtonType, (string, EventHandler<DialogClickEventArgs>)>();

        protected internal AlertDialog(Context context, int theme) : base(context, theme) { }

        public string Message { get; protected set; }
        public void SetMessage(string message) => Message = message;
        public void SetButton(int whichButton, string text, EventHandler<DialogClickEventArgs> handler) => ButtonMap[(DialogButtonType)whichButton] = (text, handler);

        public override IReadOnlyDictionary<DialogButtonType, string> Buttons => ButtonMap.ToDictionary(kv => kv.Key, kv => kv.Value.text);

        public override void PerformButton(DialogButtonType which)
        {
            ButtonMap.TryGetValue(which, out var b);
            b.handler?.Invoke(this, new DialogClickEventArgs((int)which));
            Dismiss();
        }

        public override string Describe() => string.Join(" | ", new[] { Title, Message }.Where(s => !string.IsNullOrEmpty(s)));

        public class Builder : AlertDialogBuilder<Builder, AlertDialog>
        {
            public Builder(Context context) : base(context, 0) { }
            protected override AlertDialog NewDialog(Context context, int theme) => new AlertDialog(context, theme);
        }
    }

    /// <summary>The builder both AlertDialogs (platform and AppCompat) share.</summary>
    public abstract class AlertDialogBuilder<TBuilder, TDialog> : Java.Lang.Object where TBuilder : AlertDialogBuilder<TBuilder, TDialog> where TDialog : AlertDialog
    {
        readonly int _theme;
        string _title, _message;
        readonly Dictionary<DialogButtonType, (string, EventHandler<DialogClickEventArgs>)> _buttons = new Dictionary<DialogButtonType, (string, EventHandler<DialogClickEventArgs>)>();

        protected AlertDialogBuilder(Context context, int theme) { Context = context; _theme = theme; }
        public Context Context { get; }
        protected abstract TDialog NewDialog(Context context, int theme);
        TBuilder Self => (TBuilder)this;

        public TBuilder SetTitle(string title) { _title = title; return Self; }
        public TBuilder SetMessage(string message) { _message = message; return Self; }
        public TBuilder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { _buttons[DialogButtonType.Positive] = (text, handler); return Self; }
        public TBuilder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { _buttons[DialogButtonType.Negative] = (text, handler); return Self; }
        public TBuilder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { _buttons[DialogButtonType.Neutral] = (text, handler); return Self; }

        public TDialog Create()
        {
            var d = NewDialog(Context, _theme);
            d.SetTitle(_title);
            d.SetMessage(_message);
            foreach (var kv in _buttons) d.ButtonMap[kv.Key] = kv.Value;
            return d;
        }

        public TDialog Show()
        {
            var d = Create();
            d.Show();
            return d;
        }
    }

    public class DatePickerDialog : AlertDialog
    {
        readonly IOnDateSetListener _listener;

        public DatePickerDialog(Context context, int themeResId, IOnDateSetListener listener, int year, int month, int dayOfMonth) : base(context, themeResId)
        {
            _listener = listener;
            DatePicker = new DatePicker(context);
            DatePicker.UpdateDate(year, month, dayOfMonth);
            SetContentView(DatePicker);
            // The button texts are fixed English strings here, while Android uses the system's
            // localized OK and Cancel texts.
            SetButton((int)DialogButtonType.Positive, "OK", (s, e) => _listener?.OnDateSet(DatePicker, DatePicker.Year, DatePicker.Month, DatePicker.DayOfMonth));
            SetButton((int)DialogButtonType.Negative, "Cancel", null);
        }

        public DatePicker DatePicker { get; }
        /// <summary>Month is 0-based, as on Android.</summary>
        public void UpdateDate(int year, int month, int dayOfMonth) => DatePicker.UpdateDate(year, month, dayOfMonth);
        public override string Describe() => $"Date {DatePicker.Year:0000}-{DatePicker.Month + 1:00}-{DatePicker.DayOfMonth:00}";

        public interface IOnDateSetListener : Android.Runtime.IJavaObject
        {
            void OnDateSet(DatePicker view, int year, int month, int dayOfMonth);
        }
    }

    public class TimePickerDialog : AlertDialog
    {
        readonly IOnTimeSetListener _listener;

        public TimePickerDialog(Context context, int themeResId, IOnTimeSetListener listener, int hourOfDay, int minute, bool is24HourView) : base(context, themeResId)
        {
            _listener = listener;
            TimePicker = new TimePicker(context) { Hour = hourOfDay, Minute = minute };
            TimePicker.SetIs24HourView(is24HourView);
            var minutes = new NumberPicker(context) { Id = ResourceTable.Identifier("minute", "id", "android"), MinValue = 0, MaxValue = 59, Value = minute };
            TimePicker.AddView(minutes);
            SetContentView(TimePicker);
            SetButton((int)DialogButtonType.Positive, "OK", (s, e) =>
            {
                var m = minutes.DisplayedValues != null && minutes.Value < minutes.DisplayedValues.Length && int.TryParse(minutes.DisplayedValues[minutes.Value], out var shown) ? shown : TimePicker.Minute;
                _listener?.OnTimeSet(TimePicker, TimePicker.Hour, m);
            });
            SetButton((int)DialogButtonType.Negative, "Cancel", null);
        }

        public TimePicker TimePicker { get; }
        public override string Describe() => $"Time {TimePicker.Hour:00}:{TimePicker.Minute:00}";

        public interface IOnTimeSetListener : Android.Runtime.IJavaObject
        {
            void OnTimeSet(TimePicker view, int hourOfDay, int minute);
        }
    }

    // ---- notifications ----
    public enum NotificationImportance { Default = 3 }

    [Flags]
    public enum PendingIntentFlags { Immutable = 0x04000000, UpdateCurrent = 0x08000000 }

    public class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, string name, NotificationImportance importance) { Id = id; Name = name; Importance = importance; }
        public string Id { get; }
        public string Name { get; }
        public NotificationImportance Importance { get; }
        public string Description { get; set; }
    }

    /// <summary>A posted notification (what the shade would show).</summary>
    public class Notification : Java.Lang.Object, IParcelable
    {
        public int Id { get; internal set; }
        public string ChannelId { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
        public int SmallIcon { get; set; }
        public bool AutoCancel { get; set; }
        public PendingIntent ContentIntent { get; set; }
        public object Style { get; set; }
        public object LargeIcon { get; set; }

        /// <summary>The user taps the notification (host).</summary>
        public void Tap()
        {
            ContentIntent?.Send();
            if (AutoCancel) lock (HostRuntime.Notifications) HostRuntime.Notifications.Remove(this);
        }
    }

    public class NotificationManager : Java.Lang.Object
    {
        internal static readonly NotificationManager Instance = new NotificationManager();
        public List<NotificationChannel> Channels { get; } = new List<NotificationChannel>();

        public void CreateNotificationChannel(NotificationChannel channel)
        {
            // A channel with an existing id is replaced whole here, importance included. On
            // Android, recreating an existing channel may update its name and description, but its
            // importance stays as it was.
            lock (Channels) { Channels.RemoveAll(c => c.Id == channel.Id); Channels.Add(channel); }
        }

        public void Notify(int id, Notification notification)
        {
            notification.Id = id;
            lock (HostRuntime.Notifications) { HostRuntime.Notifications.RemoveAll(n => n.Id == id); HostRuntime.Notifications.Add(notification); }
            HostRuntime.WriteLog($"I/Notification: [{id}] {notification.Title}: {notification.Text}");
        }
    }

    public class PendingIntent : Java.Lang.Object, IParcelable
    {
        PendingIntent(Context context, Intent intent, int requestCode, bool activity) { Context = context; Intent = intent; RequestCode = requestCode; IsActivity = activity; }
        public Context Context { get; }
        public Intent Intent { get; }
        public int RequestCode { get; }
        public bool IsActivity { get; }

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => Existing(requestCode, intent, flags) ?? new PendingIntent(context, intent, requestCode, true);

        // As on a device, a pending intent still held (here: by a shown notification) with the same request code and an
        // equal intent is handed back; it keeps its extras unless UpdateCurrent replaces them.
        static PendingIntent Existing(int requestCode, Intent intent, PendingIntentFlags flags)
        {
            PendingIntent live;
            lock (HostRuntime.Notifications) live = HostRuntime.Notifications.Select(n => n.ContentIntent).FirstOrDefault(p => p != null && p.IsActivity && p.RequestCode == requestCode && p.Intent.FilterEquals(intent));
            if (live != null && (flags & PendingIntentFlags.UpdateCurrent) != 0) live.Intent.ReplaceExtras(intent);
            return live;
        }
        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(context, intent, requestCode, false);

        public void Send()
        {
            // Only activity intents do anything when sent. A broadcast PendingIntent, which
            // GetBroadcast makes fresh each time without looking at flags or reusing a live one,
            // is dropped silently here, whereas Android would deliver the broadcast.
            if (IsActivity) HostRuntime.StartActivity(Context, new Intent(Intent), -1, null, null);
        }
    }

    // ---- manifest attributes ----
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public string RoundIcon { get; set; }
        public string Theme { get; set; }
        public bool NoHistory { get; set; }
        public Android.Content.PM.LaunchMode LaunchMode { get; set; }
        public Type ParentActivity { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ServiceAttribute : Attribute
    {
        public bool Exported { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
        public string[] Categories { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = true, Inherited = false)]
    public sealed class MetaDataAttribute : Attribute
    {
        public MetaDataAttribute(string name) { Name = name; }
        public string Name { get; }
        public string Value { get; set; }
    }

}
