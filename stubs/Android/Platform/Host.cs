// Stand-in host core: plays the part of the Android system for the app on plain .NET. It runs the
// main-thread queue (the looper), keeps the activity back stack and drives the lifecycle, and
// records what a device would show the user (dialogs, toasts, snackbars, notifications, intents
// for other apps) so that a host program can print it and act on it. No rendering, no measuring.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.App
{
    public static class HostRuntime
    {
        static readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();
        static int _mainThreadId = -1;
        static readonly List<Activity> _stack = new List<Activity>();
        static Application _application;

        /// <summary>Folder of the app's Resources (layout/, values/, menu/, raw/). Default: env ANDROID_RESOURCES_DIR.</summary>
        public static string ResourcesPath { get; set; } = System.Environment.GetEnvironmentVariable("ANDROID_RESOURCES_DIR");

        /// <summary>The app's resource designer class (with nested Layout, Id, String, ...). Found by scanning loaded assemblies when not set.</summary>
        public static Type ResourceClass
        {
            get => _resourceClass ??= FindResourceClass();
            set { _resourceClass = value; ResourceTable.Reset(); }
        }
        static Type _resourceClass;

        public static string PackageName { get; set; } = System.Environment.GetEnvironmentVariable("ANDROID_PACKAGE_NAME") ?? "com.torbero.mobile";

        /// <summary>Whether runtime permissions are granted when the app asks (a user tapping Allow).</summary>
        public static bool GrantPermissions { get; set; } = System.Environment.GetEnvironmentVariable("ANDROID_DENY_PERMISSIONS") == null;

        /// <summary>The system's dark mode (env ANDROID_NIGHT_MODE=yes).</summary>
        public static bool NightMode { get; set; } = string.Equals(System.Environment.GetEnvironmentVariable("ANDROID_NIGHT_MODE"), "yes", StringComparison.OrdinalIgnoreCase);

        public static Application Application
        {
            get => _application ??= new Application();
            set => _application = value;
        }

        /// <summary>Runtime permissions the user has granted.</summary>
        public static HashSet<string> GrantedPermissions { get; } = new HashSet<string>();

        // ---- what the user would see ----
        public static List<Dialog> Dialogs { get; } = new List<Dialog>();
        public static List<Android.Widget.Toast> Toasts { get; } = new List<Android.Widget.Toast>();
        public static List<Google.Android.Material.Snackbar.Snackbar> Snackbars { get; } = new List<Google.Android.Material.Snackbar.Snackbar>();
        public static List<Notification> Notifications { get; } = new List<Notification>();
        /// <summary>Intents that no activity of the app handles (browser, dialer, share, store): another app would open.</summary>
        public static List<Intent> ExternalIntents { get; } = new List<Intent>();
        /// <summary>Services the app started (Intent).</summary>
        public static List<Intent> StartedServices { get; } = new List<Intent>();
        /// <summary>Exceptions thrown by work on the main thread (on a device the app would crash).</summary>
        public static List<Exception> Errors { get; } = new List<Exception>();

        public static IReadOnlyList<Activity> BackStack { get { lock (_stack) return _stack.ToList(); } }
        public static Activity CurrentActivity { get { lock (_stack) return _stack.LastOrDefault(); } }
        /// <summary>True once the last activity has finished (the app closed).</summary>
        public static bool Exited { get; private set; }

        public static void WriteLog(string text) => Console.Error.WriteLine(text);

        // ---- the looper ----
        /// <summary>Makes the calling thread the app's main thread (with a synchronization context that posts to the queue).</summary>
        public static void Init()
        {
            _mainThreadId = System.Environment.CurrentManagedThreadId;
            // The device's locale (env ANDROID_LOCALE, else en-US).
            var culture = new System.Globalization.CultureInfo(System.Environment.GetEnvironmentVariable("ANDROID_LOCALE") ?? "en-US");
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = culture;
            System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.CurrentUICulture = culture;
            SynchronizationContext.SetSynchronizationContext(new MainThreadContext());
        }

        public static bool IsMainThread => System.Environment.CurrentManagedThreadId == _mainThreadId;

        public static void Post(Action action) => _queue.Add(action);

        public static void PostDelayed(Action action, long delayMillis)
        {
            if (delayMillis <= 0) { Post(action); return; }
            Interlocked.Increment(ref _delayed);
            Timer timer = null;
            timer = new Timer(_ => { timer.Dispose(); Post(action); Interlocked.Decrement(ref _delayed); }, null, delayMillis, Timeout.Infinite);
        }

        /// <summary>Delayed posts whose time has not come yet.</summary>
        public static int PendingDelayed => Volatile.Read(ref _delayed);
        private static int _delayed;

        /// <summary>Runs the action now when on the main thread, else posts it.</summary>
        public static void RunOnMain(Action action)
        {
            if (IsMainThread) action(); else Post(action);
        }

        /// <summary>Runs one queued item, waiting up to timeoutMs for one. Returns false if none came.</summary>
        public static bool RunOne(int timeoutMs)
        {
            if (_mainThreadId == -1) Init();
            if (!_queue.TryTake(out var action, timeoutMs)) return false;
            Execute(action);
            return true;
        }

        /// <summary>Runs queued work until none arrives for quietMs (or maxMs passed). Call from the main thread.</summary>
        public static void RunPending(int quietMs = 300, int maxMs = 60000)
        {
            var start = DateTime.UtcNow;
            while ((DateTime.UtcNow - start).TotalMilliseconds < maxMs)
                if (!RunOne(quietMs)) break;
        }

        internal static void Execute(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                lock (Errors) Errors.Add(e);
                WriteLog("E/AndroidRuntime: " + e);
            }
        }

        sealed class MainThreadContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => HostRuntime.Post(() => d(state));
            public override void Send(SendOrPostCallback d, object state)
            {
                if (IsMainThread) { d(state); return; }
                using var done = new ManualResetEventSlim();
                HostRuntime.Post(() => { try { d(state); } finally { done.Set(); } });
                done.Wait();
            }
            public override SynchronizationContext CreateCopy() => this;
        }

        // ---- activities ----
        /// <summary>Starts the app's [Activity(MainLauncher = true)] activity (found in the loaded assemblies).</summary>
        public static void StartMainLauncher(Intent intent = null)
        {
            var assemblies = AppDomain.CurrentDomain.GetAssemblies().ToList();
            if (_resourceClass != null && !assemblies.Contains(_resourceClass.Assembly)) assemblies.Add(_resourceClass.Assembly);
            var type = assemblies.SelectMany(SafeTypes)
                .FirstOrDefault(t => t.GetCustomAttributes(typeof(ActivityAttribute), false).Cast<ActivityAttribute>().Any(a => a.MainLauncher))
                ?? throw new InvalidOperationException("No [Activity(MainLauncher = true)] class is loaded.");
            intent ??= new Intent(Intent.ActionMain);
            intent.SetComponent(type);
            StartActivity(Application, intent, -1, null, null);
        }

        internal static IEnumerable<Type> SafeTypes(System.Reflection.Assembly a)
        {
            try { return a.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); }
        }

        static Type FindResourceClass() => AppDomain.CurrentDomain.GetAssemblies()
            .Where(a => a != typeof(HostRuntime).Assembly)
            .SelectMany(SafeTypes)
            .FirstOrDefault(t => t.Name == "Resource" && t.Namespace != "Android" && t.GetNestedType("Layout") != null && t.GetNestedType("Id") != null);

        internal static void StartActivity(Context from, Intent intent, int requestCode, Activity caller, AndroidX.Fragment.App.Fragment fragment)
        {
            var type = intent.ComponentType;
            if (type == null || !typeof(Activity).IsAssignableFrom(type))
            {
                lock (ExternalIntents) ExternalIntents.Add(intent);
                WriteLog("I/ActivityManager: START " + intent + " (another app)");
                return;
            }
            Post(() => Launch(intent, type, requestCode, caller, fragment));
        }

        static void Launch(Intent intent, Type type, int requestCode, Activity caller, AndroidX.Fragment.App.Fragment fragment)
        {
            var attr = type.GetCustomAttributes(typeof(ActivityAttribute), true).Cast<ActivityAttribute>().FirstOrDefault();
            var top = CurrentActivity;
            bool singleTask = attr != null && (attr.LaunchMode == Android.Content.PM.LaunchMode.SingleTask || attr.LaunchMode == Android.Content.PM.LaunchMode.SingleInstance);
            bool singleTop = attr != null && attr.LaunchMode == Android.Content.PM.LaunchMode.SingleTop;
            bool clearTop = (intent.Flags & ActivityFlags.ClearTop) != 0;
            Activity existing;
            lock (_stack) existing = _stack.LastOrDefault(a => a.GetType() == type && !a.IsFinishing);
            if (existing != null && (singleTask || clearTop || (singleTop && existing == top)))
            {
                List<Activity> above;
                lock (_stack) above = _stack.Skip(_stack.IndexOf(existing) + 1).ToList();
                if (existing == top) existing.PerformPause();
                foreach (var a in Enumerable.Reverse(above)) { a.FinishingFlag = true; Remove(a); a.PerformDestroy(); }
                if (existing != top) existing.PerformRestart();
                existing.PerformNewIntent(intent);
                existing.PerformResume();
                return;
            }
            var activity = (Activity)Activator.CreateInstance(type);
            activity.Intent = intent;
            activity.Caller = caller;
            activity.CallerFragment = fragment;
            activity.RequestCode = requestCode;
            activity.NoHistory = attr?.NoHistory == true || (intent.Flags & ActivityFlags.NoHistory) != 0;
            if (top != null && !top.IsFinishing) top.PerformPause();
            lock (_stack) _stack.Add(activity);
            activity.PerformCreate(null);
            if (activity.IsFinishing) { FinishNow(activity); return; }
            activity.PerformStart();
            activity.PerformResume();
            if (top != null && !top.IsFinishing)
            {
                top.PerformStop();
                if (top.NoHistory) { top.FinishingFlag = true; Remove(top); top.PerformDestroy(); }
            }
        }

        static void Remove(Activity a) { lock (_stack) _stack.Remove(a); }

        internal static void Finish(Activity activity) => Post(() => FinishNow(activity));

        static void FinishNow(Activity activity)
        {
            bool wasTop;
            lock (_stack)
            {
                if (!_stack.Contains(activity)) return;
                wasTop = _stack.LastOrDefault() == activity;
                _stack.Remove(activity);
            }
            if (wasTop && activity.State == Activity.LifeState.Resumed) activity.PerformPause();
            // The result goes to the activity (or fragment) that asked for it.
            var caller = activity.Caller;
            if (activity.RequestCode >= 0 && caller != null && !caller.IsFinishing)
            {
                if (activity.CallerFragment != null) activity.CallerFragment.OnActivityResult(activity.RequestCode, (int)activity.ResultCode, activity.ResultData);
                else caller.DeliverResult(activity.RequestCode, activity.ResultCode, activity.ResultData);
            }
            if (wasTop)
            {
                var next = CurrentActivity;
                if (next != null) { next.PerformRestart(); next.PerformResume(); }
                else Exited = true;
            }
            if (activity.State != Activity.LifeState.Destroyed) { activity.PerformStop(); activity.PerformDestroy(); }
        }

        internal static void Recreate(Activity activity) => Post(() =>
        {
            int index;
            lock (_stack) index = _stack.IndexOf(activity);
            if (index < 0) return;
            var fresh = (Activity)Activator.CreateInstance(activity.GetType());
            fresh.Intent = activity.Intent; fresh.Caller = activity.Caller; fresh.CallerFragment = activity.CallerFragment;
            fresh.RequestCode = activity.RequestCode; fresh.NoHistory = activity.NoHistory;
            bool top = index == _stack.Count - 1;
            if (activity.State == Activity.LifeState.Resumed) activity.PerformPause();
            activity.PerformStop(); activity.FinishingFlag = true; activity.PerformDestroy();
            lock (_stack) _stack[index] = fresh;
            fresh.PerformCreate(new Bundle());
            fresh.PerformStart();
            if (top) fresh.PerformResume(); else fresh.PerformStop();
        });

        /// <summary>The user pressed back: the current activity's OnBackPressed (posted; run the queue after).</summary>
        public static void Back() => Post(() =>
        {
            var open = Dialogs.LastOrDefault(d => d.IsShowing);
            if (open != null) { open.Cancel(); return; }
            // An open keyboard takes the first back press.
            var keyboard = Android.Views.InputMethods.InputMethodManager.Instance;
            if (keyboard.IsKeyboardShown) { keyboard.Set(false); return; }
            CurrentActivity?.OnBackPressed();
        });

        // ---- helpers for a host ----
        /// <summary>The name of a view id (Resource.Id constant name), or null.</summary>
        public static string IdName(int id) => ResourceTable.NameOf("Id", id);
        public static int IdOf(string name) => ResourceTable.ValueOf("Id", name, false);

        /// <summary>All views under root (root first, depth first); only shown views when visibleOnly.</summary>
        public static IEnumerable<View> Walk(View root, bool visibleOnly = false)
        {
            if (root == null || (visibleOnly && root.Visibility != ViewStates.Visible)) yield break;
            yield return root;
            if (root is ViewGroup g)
                foreach (var c in g.Children)
                    foreach (var v in Walk(c, visibleOnly)) yield return v;
        }

        /// <summary>The first view under root whose id name is name (shown views first).</summary>
        public static View FindView(View root, string idName)
        {
            int id = IdOf(idName);
            if (id == 0) return null;
            return Walk(root, true).FirstOrDefault(v => v.Id == id) ?? Walk(root).FirstOrDefault(v => v.Id == id);
        }
    }
}
