// Stand-in for Android.Content (Context, Intent, dialog clicks), Android.Content.PM,
// Android.Content.Res (Resources read from the app's Resources folder), Android.Net.Uri,
// Android.OS (Bundle, Build, Handler) and Android.Provider: state only, backed by HostRuntime.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string InputMethodService = "input_method";
        public const string NotificationService = "notification";

        public virtual Android.Content.Res.Resources Resources => Android.Content.Res.Resources.Instance;
        public virtual ContentResolver ContentResolver { get; } = new ContentResolver();
        public virtual string PackageName => HostRuntime.PackageName;
        public virtual int ThemeResId { get; protected set; }
        public virtual void SetTheme(int resid) => ThemeResId = resid;

        public string GetString(int resId) => Resources.GetString(resId);

        /// <summary>
        /// Only the input-method and notification names are known here; any other service name,
        /// such as "location", gives null, while Android returns that service.
        /// </summary>
        public virtual Java.Lang.Object GetSystemService(string name) => name switch
        {
            InputMethodService => Android.Views.InputMethods.InputMethodManager.Instance,
            NotificationService => NotificationManager.Instance,
            _ => null,
        };

        public virtual void StartActivity(Intent intent) => HostRuntime.StartActivity(this, intent, -1, null, null);

        /// <summary>
        /// Records the intent and builds a ComponentName, using the action as class name when no
        /// component type is set; Android throws for such an implicit service intent instead.
        /// </summary>
        public virtual ComponentName StartService(Intent service)
        {
            lock (HostRuntime.StartedServices) HostRuntime.StartedServices.Add(service);
            return new ComponentName(PackageName, service.ComponentType?.FullName ?? service.Action);
        }

        /// <summary>
        /// The context's theme is used whenever ThemeResId is set, and resid only when it is 0,
        /// whereas Android reads the values of the style resid itself.
        /// </summary>
        public Android.Content.Res.TypedArray ObtainStyledAttributes(int resid, int[] attrs)
            => new Android.Content.Res.TypedArray(ThemeResId != 0 ? ThemeResId : resid, attrs);
    }

    public class ContextWrapper : Context
    {
        public ContextWrapper() { }
        public ContextWrapper(Context baseContext) { BaseContext = baseContext; }
        public Context BaseContext { get; private set; }
        public override int ThemeResId { get => base.ThemeResId != 0 ? base.ThemeResId : BaseContext?.ThemeResId ?? 0; protected set => base.ThemeResId = value; }
        public override void StartActivity(Intent intent)
        {
            if (BaseContext != null) BaseContext.StartActivity(intent); else base.StartActivity(intent);
        }
    }

    public class ComponentName : Java.Lang.Object
    {
        public ComponentName(string package, string className) { PackageName = package; ClassName = className; }
        public string PackageName { get; }
        public string ClassName { get; }
    }

    public class ContentResolver : Java.Lang.Object { }

    public class ActivityNotFoundException : Java.Lang.RuntimeException
    {
    }

    [Flags]
    public enum ActivityFlags
    {
        NoHistory = 0x40000000, NewTask = 0x10000000, ClearTop = 0x04000000,
    }

    public enum DialogButtonType { Positive = -1, Negative = -2, Neutral = -3 }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }

    public class Intent : Java.Lang.Object, IParcelable
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionDial = "android.intent.action.DIAL";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraTitle = "android.intent.extra.TITLE";

        Bundle _extras;

        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        /// <summary>
        /// The context is ignored, so Package stays null; Android fills the component's package
        /// from it.
        /// </summary>
        public Intent(Context packageContext, Type type) { ComponentType = type; }
        public Intent(Intent other)
        {
            Action = other.Action; Data = other.Data; Type = other.Type; Flags = other.Flags; Package = other.Package;
            ComponentType = other.ComponentType; Categories.AddRange(other.Categories);
            if (other._extras != null) _extras = new Bundle(other._extras);
        }

        /// <summary>The activity class this intent names (explicit intent), or null.</summary>
        public Type ComponentType { get; private set; }
        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public string Type { get; set; }
        public string Package { get; set; }
        public ActivityFlags Flags { get; set; }
        public List<string> Categories { get; } = new List<string>();
        public Bundle Extras => _extras == null ? null : new Bundle(_extras);
        Bundle Ext => _extras ??= new Bundle();

        public Intent SetComponent(Type type) { ComponentType = type; return this; }
        public Intent SetData(Android.Net.Uri data) { Data = data; return this; }
        public Intent SetType(string type) { Type = type; return this; }
        public Intent SetPackage(string package) { Package = package; return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }

        public Intent PutExtra(string name, string value) { Ext.PutString(name, value); return this; }
        public Intent PutExtra(string name, int value) { Ext.PutInt(name, value); return this; }
        public Intent PutExtra(string name, bool value) { Ext.PutBoolean(name, value); return this; }
        public Intent PutExtra(string name, string[] value) { Ext.PutStringArray(name, value); return this; }
        public Intent PutExtra(string name, IParcelable value) { Ext.PutParcelable(name, value); return this; }
        public Intent PutExtras(Bundle extras) { Ext.PutAll(extras); return this; }
        public void RemoveExtra(string name) => _extras?.Remove(name);
        /// <summary>Extras from src replace this intent's own.</summary>
        public Intent ReplaceExtras(Intent src) { _extras = src._extras == null ? null : new Bundle(src._extras); return this; }
        /// <summary>Same action, data, type, package, class and categories; extras and flags are not compared.</summary>
        public bool FilterEquals(Intent other) => other != null && Action == other.Action && Data?.ToString() == other.Data?.ToString() && Type == other.Type
            && Package == other.Package && ComponentType == other.ComponentType && Categories.OrderBy(c => c).SequenceEqual(other.Categories.OrderBy(c => c));

        public string GetStringExtra(string name) => _extras?.GetString(name);
        public int GetIntExtra(string name, int defaultValue) => _extras == null ? defaultValue : _extras.GetInt(name, defaultValue);
        public bool GetBooleanExtra(string name, bool defaultValue) => _extras == null ? defaultValue : _extras.GetBoolean(name, defaultValue);
        public string[] GetStringArrayExtra(string name) => _extras?.GetStringArray(name);

        public static Intent CreateChooser(Intent target, string title)
        {
            var chooser = new Intent(ActionChooser);
            chooser.PutExtra(ExtraIntent, target);
            chooser.PutExtra(ExtraTitle, title);
            return chooser;
        }

        public override string ToString()
        {
            var parts = new List<string>();
            if (Action != null) parts.Add("act=" + Action);
            if (Data != null) parts.Add("dat=" + Data);
            if (Type != null) parts.Add("typ=" + Type);
            if (ComponentType != null) parts.Add("cmp=" + ComponentType.Name);
            if (_extras != null && !_extras.IsEmpty) parts.Add("extras=" + _extras);
            return "Intent { " + string.Join(" ", parts) + " }";
        }
    }
}

namespace Android.Content.PM
{
    public enum LaunchMode { SingleTop = 1, SingleTask = 2, SingleInstance = 3 }
    public enum Permission { Denied = -1, Granted = 0 }
}

namespace Android.Content.Res
{
    [Flags]
    public enum UiMode { NightNo = 0x10, NightYes = 0x20, NightMask = 0x30, TypeNormal = 1 }

    public class Configuration : Java.Lang.Object
    {
        public UiMode UiMode { get; set; } = UiMode.TypeNormal | (HostRuntime.NightMode ? UiMode.NightYes : UiMode.NightNo);
    }

    /// <summary>The app's resources: strings, arrays, colours and layouts read from HostRuntime.ResourcesPath, names from the designer class.</summary>
    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources Instance = new Resources();
        public Configuration Configuration { get; } = new Configuration();

        public string GetString(int id) => ResourceTable.GetString(id);
        public string[] GetStringArray(int id) => ResourceTable.GetArray(id);
        public int GetColor(int id, Theme theme) => ResourceTable.GetColor(id);
        /// <summary>
        /// The theme is ignored, and an unknown id is no error: the drawable is named "#" plus the
        /// id, while Android throws Resources.NotFoundException.
        /// </summary>
        public Android.Graphics.Drawables.Drawable GetDrawable(int id, Theme theme) => Android.Graphics.Drawables.Drawable.FromResource(id);
        public System.IO.Stream OpenRawResource(int id) => ResourceTable.OpenRaw(id);
        public int GetIdentifier(string name, string defType, string defPackage) => ResourceTable.Identifier(name, defType, defPackage);

        public class Theme : Java.Lang.Object { }
        public class NotFoundException : Java.Lang.RuntimeException { public NotFoundException(string message) : base(message) { } }
    }

    /// <summary>Theme attribute values: resolved through the theme's style items in values/*.xml.</summary>
    public class TypedArray : Java.Lang.Object
    {
        readonly int _style;
        readonly int[] _attrs;
        internal TypedArray(int style, int[] attrs) { _style = style; _attrs = attrs; }
        public int GetColor(int index, int defValue) => ResourceTable.ThemeColor(_style, _attrs[index]) ?? defValue;
        /// <summary>
        /// Does nothing, so the array stays usable afterwards; Android returns it to a pool and
        /// forbids further use.
        /// </summary>
        public void Recycle() { }
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly string _text;
        Uri(string text) { _text = text; }
        public static Uri Parse(string uriString) => new Uri(uriString);
        public override string ToString() => _text;
    }
}

namespace Android.OS
{
    public interface IParcelable : Android.Runtime.IJavaObject { }
    public interface IBinder : Android.Runtime.IJavaObject { }

    internal sealed class Binder : Java.Lang.Object, IBinder { }

    /// <summary>Key-value extras and saved state.</summary>
    public class Bundle : Java.Lang.Object, IParcelable
    {
        readonly Dictionary<string, object> _map = new Dictionary<string, object>();
        public Bundle() { }
        public Bundle(Bundle other) { if (other != null) foreach (var kv in other._map) _map[kv.Key] = kv.Value; }

        public bool IsEmpty => _map.Count == 0;
        public ICollection<string> KeySet() => _map.Keys.ToList();
        public void Remove(string key) => _map.Remove(key);
        public void PutAll(Bundle bundle) { if (bundle != null) foreach (var kv in bundle._map) _map[kv.Key] = kv.Value; }

        public void PutString(string key, string value) => _map[key] = value;
        public void PutInt(string key, int value) => _map[key] = value;
        public void PutBoolean(string key, bool value) => _map[key] = value;
        public void PutStringArray(string key, string[] value) => _map[key] = value;
        public void PutParcelable(string key, IParcelable value) => _map[key] = value;

        T Get<T>(string key, T def) => _map.TryGetValue(key, out var v) && v is T t ? t : def;
        public string GetString(string key) => Get<string>(key, null);
        public int GetInt(string key) => Get(key, 0);
        public int GetInt(string key, int defaultValue) => Get(key, defaultValue);
        public bool GetBoolean(string key, bool defaultValue) => Get(key, defaultValue);
        public string[] GetStringArray(string key) => Get<string[]>(key, null);

        public override string ToString() => "{" + string.Join(", ", _map.Select(kv => kv.Key + "=" + (kv.Value is Array a ? "[" + string.Join(",", a.Cast<object>()) + "]" : kv.Value))) + "}";
    }

    public enum BuildVersionCodes
    {
        M = 23, N = 24, O = 26, UpsideDownCake = 34,
    }

    public static class Build
    {
        public static string Serial => "unknown";
        public static class VERSION
        {
            /// <summary>
            /// Always reports API level 34, whatever the machine; Android gives the device's own
            /// level.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.UpsideDownCake;
        }
    }

    /// <summary>Nothing of it is called; it holds the name the app's using alias gives.</summary>
    public static class Environment
    {
    }

    /// <summary>Posts work to the main thread's queue.</summary>
    public class Handler : Java.Lang.Object
    {
        public Handler() { }
        /// <summary>
        /// Always returns true; Android returns false when the message cannot be queued, as when
        /// the looper is quitting.
        /// </summary>
        public bool PostDelayed(Action action, long delayMillis) { HostRuntime.PostDelayed(action, delayMillis); return true; }
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public static class Secure
        {
            public const string AndroidId = "android_id";
            /// <summary>The device's id (env ANDROID_ID, else one derived from the machine name).</summary>
            public static string GetString(Android.Content.ContentResolver resolver, string name)
                => name == AndroidId ? System.Environment.GetEnvironmentVariable("ANDROID_ID")
                    ?? Android.ResourceTable.StableId("android-id:" + System.Environment.MachineName) : null;
        }
    }
}
