// stubs/AndroidHost: the start. Plays the Android host for the app on the stand-in platform
// (stubs/Android/Platform): starts the app's launcher activity through HostRuntime, shows the
// current screen as text and passes the user's taps, typing and keys to it. No rendering.
using System.Text;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace AndroidHost;

public static class AppHost
{
    private static int _toastsSeen, _externalSeen, _errorsSeen, _subscribed;

    /// <summary>Points the runtime at the app's Resources folder and designer, and makes the calling thread the main thread.</summary>
    public static void Configure()
    {
        if (string.IsNullOrEmpty(HostRuntime.ResourcesPath) || !Directory.Exists(HostRuntime.ResourcesPath))
            HostRuntime.ResourcesPath = FindResources();
        HostRuntime.ResourceClass = typeof(TORBERO.Mobile.Droid.Resource);
        HostRuntime.Init();
        if (Interlocked.Exchange(ref _subscribed, 1) == 0) System.Diagnostics.DiagnosticListener.AllListeners.Subscribe(new RequestCounter());
    }

    /// <summary>The app's Resources: copied beside the binary, or found walking up from it or the current folder.</summary>
    public static string FindResources()
    {
        foreach (var start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
        {
            var beside = Path.Combine(start, "Resources");
            if (Directory.Exists(Path.Combine(beside, "layout"))) return beside;
            for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
            {
                var candidate = Path.Combine(dir.FullName, "TORBERO.Mobile.Droid", "Resources");
                if (Directory.Exists(candidate)) return candidate;
            }
        }
        throw new DirectoryNotFoundException("TORBERO.Mobile.Droid/Resources not found; set ANDROID_RESOURCES_DIR.");
    }

    /// <summary>
    /// Starts the app's [Activity(MainLauncher = true)] and runs the main thread until the app is idle
    /// and its launch routing has left the splash screen (or asks in a dialog there).
    /// </summary>
    public static void Launch(Android.Content.Intent intent = null)
    {
        HostRuntime.StartMainLauncher(intent);
        // The launch screen's work runs in the background and starts slowly the first time (JIT, databases).
        Settle(1500);
        for (var wait = System.Diagnostics.Stopwatch.StartNew(); HostRuntime.CurrentActivity is TORBERO.Mobile.Droid.LaunchActivity && TopDialog == null && wait.ElapsedMilliseconds < 60000;)
            Settle();
    }

    /// <summary>
    /// Runs the main thread until the app is idle: no web request in flight, no delayed post due, no
    /// background work running (thread-pool workers busy no more than when idle) and nothing posted to
    /// the main thread for quietMs (background loads post their results back).
    /// </summary>
    public static void Settle(int quietMs = 300, int maxMs = 30000)
    {
        var watch = System.Diagnostics.Stopwatch.StartNew();
        while (watch.ElapsedMilliseconds < maxMs)
        {
            if (HostRuntime.RunOne(quietMs) || Volatile.Read(ref _requests) != 0 || HostRuntime.PendingDelayed != 0) continue;
            ThreadPool.GetMaxThreads(out var max, out _);
            ThreadPool.GetAvailableThreads(out var available, out _);
            var busy = max - available;
            _idleBusy = Math.Min(_idleBusy, busy);
            if (busy <= _idleBusy && ThreadPool.PendingWorkItemCount == 0) break;
        }
    }

    private static int _idleBusy = int.MaxValue;

    private static int _requests;

    /// <summary>Counts the app's web requests in flight (HttpClient's diagnostic events, which RestSharp's requests raise too).</summary>
    private sealed class RequestCounter : IObserver<System.Diagnostics.DiagnosticListener>, IObserver<KeyValuePair<string, object>>
    {
        public void OnNext(System.Diagnostics.DiagnosticListener listener)
        {
            if (listener.Name == "HttpHandlerDiagnosticListener") listener.Subscribe(this);
        }

        public void OnNext(KeyValuePair<string, object> e)
        {
            if (e.Key == "System.Net.Http.HttpRequestOut.Start") Interlocked.Increment(ref _requests);
            else if (e.Key == "System.Net.Http.HttpRequestOut.Stop") Interlocked.Decrement(ref _requests);
        }

        public void OnCompleted() { }
        public void OnError(Exception error) { }
    }

    /// <summary>Where the user's touches go: the open dialog's content, else the current activity's window.</summary>
    public static View Window
    {
        get
        {
            var dialog = TopDialog;
            if (dialog != null && dialog.ContentView.Children.Count > 0) return dialog.ContentView;
            return HostRuntime.CurrentActivity?.DecorView;
        }
    }

    public static Dialog TopDialog
    {
        get { lock (HostRuntime.Dialogs) return HostRuntime.Dialogs.LastOrDefault(d => d.IsShowing); }
    }

    /// <summary>The view with that id name on the current screen, or in the open dialog (which takes every touch while it is open).</summary>
    public static View Find(string idName)
    {
        var dialog = TopDialog;
        var root = dialog != null ? dialog.ContentView : HostRuntime.CurrentActivity?.DecorView;
        return HostRuntime.FindView(root, idName)
            ?? throw new ArgumentException(dialog != null ? $"no view '{idName}' in the open dialog ({dialog.Describe()})" : $"no view '{idName}' on {HostRuntime.CurrentActivity}");
    }

    /// <summary>The shown text view whose text is exactly that (a row of a list, a label).</summary>
    public static View FindText(string text)
    {
        var root = TopDialog?.ContentView ?? HostRuntime.CurrentActivity?.DecorView;
        return HostRuntime.Walk(root, true).OfType<TextView>().FirstOrDefault(t => t.Text == text)
            ?? throw new ArgumentException($"no text \"{text}\" is shown");
    }

    /// <summary>Runs one user command (tap, type, item, select, dialog, menu, back) on the main thread; returns false for quit.</summary>
    public static bool Execute(string line)
    {
        var parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0) return true;
        string Arg(int i) => parts.Length > i ? parts[i] : throw new ArgumentException("usage: " + Usage);
        switch (parts[0].ToLowerInvariant())
        {
            case "quit": case "exit": return false;
            case "show": break;
            case "back": HostRuntime.Back(); break;
            case "tap": Tap(Find(Arg(1))); break;
            case "press": Tap(FindText(line.Trim().Substring(6))); break;
            case "type": Type(Find(Arg(1)), parts.Length > 2 ? parts[2] : ""); break;
            case "item": Item(Find(Arg(1)), int.Parse(Arg(2))); break;
            case "select": ((Spinner)Find(Arg(1))).SetSelection(int.Parse(Arg(2))); break;
            case "dialog": Dialog(Arg(1), parts.Length > 2 ? parts[2] : null); break;
            case "notification": Notification(int.Parse(Arg(1))); break;
            case "menu": Menu(Arg(1)); break;
            case "marker": Marker(int.Parse(Arg(1))); break;
            case "snackbar": Snackbar(); break;
            case "push": Push(line); break;
            case "token": Firebase.Messaging.FirebaseMessagingService.DeliverNewToken(Arg(1)); break;
            case "pan": Pan(Place(Arg(1)), parts.Length > 2 ? float.Parse(parts[2], System.Globalization.CultureInfo.InvariantCulture) : null); break;
            case "maptap": (ShownMap ?? throw new InvalidOperationException("no map is shown")).ClickMap(Place(Arg(1))); break;
            case "draw": Draw(Find(Arg(1)), Arg(2).Split(' ', StringSplitOptions.RemoveEmptyEntries)); break;
            default: throw new ArgumentException("usage: " + Usage);
        }
        return true;
    }

    public const string Usage = "tap ID | press TEXT | type ID TEXT | item ID N | select ID N | dialog positive|negative|neutral | dialog date YYYY-MM-DD | dialog time HH:MM | menu ID | marker N | snackbar (its action) | notification N | push KEY=VALUE ... | token TEXT | pan LAT,LNG [ZOOM] | maptap LAT,LNG | draw ID X,Y X,Y ... | back | show | quit";

    public static void Snackbar()
    {
        Google.Android.Material.Snackbar.Snackbar bar;
        lock (HostRuntime.Snackbars) bar = HostRuntime.Snackbars.LastOrDefault(s => s.IsShown);
        (bar ?? throw new InvalidOperationException("no snackbar")).PerformAction();
    }

    /// <summary>A tap: the first view from this one up its parents that takes clicks or touches handles it, as on a device.</summary>
    public static void Tap(View view)
    {
        if (!view.IsShown) throw new InvalidOperationException(view + " is not shown");
        if (!view.Enabled) throw new InvalidOperationException(view + " is disabled");
        for (var v = view; v != null; v = v.Parent as View)
        {
            if (!v.Enabled) return;
            if (v is CompoundButton || v.HasOnClickListeners) { v.PerformClick(); return; }
            if (v.DispatchTouchEvent(new MotionEvent(MotionEventActions.Down, 1, 1)))
            {
                v.DispatchTouchEvent(new MotionEvent(MotionEventActions.Up, 1, 1));
                return;
            }
        }
    }

    /// <summary>A stroke on the view: down at the first point, a move at each next one, up at the last.</summary>
    public static void Draw(View view, string[] points)
    {
        if (!view.IsShown) throw new InvalidOperationException(view + " is not shown");
        var at = points.Select(Pair).ToList();
        view.DispatchTouchEvent(new MotionEvent(MotionEventActions.Down, (float)at[0][0], (float)at[0][1]));
        foreach (var p in at.Skip(1)) view.DispatchTouchEvent(new MotionEvent(MotionEventActions.Move, (float)p[0], (float)p[1]));
        view.DispatchTouchEvent(new MotionEvent(MotionEventActions.Up, (float)at[^1][0], (float)at[^1][1]));
    }

    public static void Type(View view, string text)
    {
        var field = (TextView)view;
        field.RequestFocus();
        field.Text = text;
    }

    /// <summary>Taps row n of a list (RecyclerView or Spinner).</summary>
    public static void Item(View list, int n)
    {
        if (list is AdapterView adapterView) { adapterView.PerformItemClick(n); return; }
        var row = ((ViewGroup)list).GetChildAt(n) ?? throw new ArgumentOutOfRangeException(nameof(n), $"{list} has no row {n}");
        Tap(row);
    }

    /// <summary>Presses a button of the open dialog, or sets the date or time of a picker dialog.</summary>
    public static void Dialog(string what, string value = null)
    {
        var dialog = TopDialog ?? throw new InvalidOperationException("no dialog is open");
        switch (what.ToLowerInvariant())
        {
            case "date":
                var date = DateTime.ParseExact(value ?? "", "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                ((DatePickerDialog)dialog).UpdateDate(date.Year, date.Month - 1, date.Day);
                break;
            case "time":
                var time = TimeSpan.ParseExact(value ?? "", @"hh\:mm", System.Globalization.CultureInfo.InvariantCulture);
                var picker = ((TimePickerDialog)dialog).TimePicker;
                picker.Hour = time.Hours;
                picker.Minute = time.Minutes;
                break;
            default:
                dialog.PerformButton(Enum.Parse<DialogButtonType>(what, true));
                break;
        }
    }

    /// <summary>Taps notification n of the shade.</summary>
    public static void Notification(int n)
    {
        Android.App.Notification notification;
        lock (HostRuntime.Notifications) notification = HostRuntime.Notifications.ElementAtOrDefault(n);
        (notification ?? throw new ArgumentException("no notification " + n)).Tap();
    }

    /// <summary>A drawer item (NavigationView) or a toolbar item of the current screen; "home" is the toolbar's up button.</summary>
    public static void Menu(string idName)
    {
        var root = HostRuntime.CurrentActivity?.DecorView;
        var toolbars = HostRuntime.Walk(root, true).OfType<AndroidX.AppCompat.Widget.Toolbar>().ToList();
        if (idName == "home" && toolbars.Count > 0) { toolbars[0].PerformNavigationClick(); return; }
        var id = HostRuntime.IdOf(idName);
        if (id == 0) throw new ArgumentException("no id " + idName);
        foreach (var nav in HostRuntime.Walk(root).OfType<Google.Android.Material.Navigation.NavigationView>())
            if (nav.Menu.FindItem(id) != null) { if (!nav.PerformItem(id)) throw new InvalidOperationException(idName + " is hidden or disabled"); return; }
        foreach (var toolbar in toolbars)
            if (toolbar.Menu.FindItem(id) != null) { toolbar.PerformMenuItemClick(id); return; }
        throw new ArgumentException($"no menu item {idName} on {HostRuntime.CurrentActivity}");
    }

    /// <summary>The map on the current screen, if one is shown.</summary>
    public static Android.Gms.Maps.GoogleMap ShownMap =>
        HostRuntime.Walk(HostRuntime.CurrentActivity?.DecorView, true).OfType<Android.Gms.Maps.MapView>().FirstOrDefault(v => v.Map != null)?.Map;

    /// <summary>Two numbers written "A,B" (a point X,Y or a place LAT,LNG).</summary>
    private static double[] Pair(string text)
    {
        var n = text.Split(',').Select(s => double.Parse(s, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
        return n.Length == 2 ? n : throw new FormatException($"'{text}' is not two numbers A,B");
    }

    private static Android.Gms.Maps.Model.LatLng Place(string text)
    {
        var n = Pair(text);
        return new Android.Gms.Maps.Model.LatLng(n[0], n[1]);
    }

    /// <summary>The user drags the shown map to that place (and pinches to that zoom).</summary>
    public static void Pan(Android.Gms.Maps.Model.LatLng place, float? zoom)
    {
        var map = ShownMap ?? throw new InvalidOperationException("no map is shown");
        var camera = map.CameraPosition;
        map.SetCamera(new Android.Gms.Maps.Model.CameraPosition(place, zoom ?? camera.Zoom, camera.Tilt, camera.Bearing));
    }

    /// <summary>
    /// A push message arrives for the app's messaging service: "push title=Open house body=Sunday listingId=1798000".
    /// All keys are its data; title and body are also its notification part, as the server's push messages carry them.
    /// </summary>
    public static void Push(string line)
    {
        var data = System.Text.RegularExpressions.Regex.Matches(line, @"(\w+)=(.*?)(?=\s+\w+=|\s*$)").ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
        if (data.Count == 0) throw new ArgumentException("usage: push KEY=VALUE ...");
        data.TryGetValue("title", out var title);
        data.TryGetValue("body", out var body);
        Firebase.Messaging.FirebaseMessagingService.DeliverMessage(new Firebase.Messaging.RemoteMessage("fcm", title, body, data));
    }

    /// <summary>Taps marker n of the shown map.</summary>
    public static void Marker(int n)
    {
        var map = ShownMap ?? throw new InvalidOperationException("no map is shown");
        map.ClickMarker(map.Markers.Where(m => m.Visible).ElementAt(n));
    }

    // ---- the screen as text ----
    public static string Render()
    {
        var sb = new StringBuilder();
        var activity = HostRuntime.CurrentActivity;
        if (activity == null) return HostRuntime.Exited ? "(the app has closed)\n" : "(no screen)\n";
        sb.Append("== ").Append(activity.GetType().Name);
        if (!string.IsNullOrEmpty(activity.Title)) sb.Append(" \"").Append(activity.Title).Append('"');
        sb.Append(" ==\n");
        RenderTree(sb, activity.DecorView, 0);
        lock (HostRuntime.Dialogs)
            foreach (var d in HostRuntime.Dialogs.Where(d => d.IsShowing))
            {
                sb.Append("-- dialog: ").Append(d.Describe());
                foreach (var b in d.Buttons) sb.Append(" [").Append(b.Key.ToString().ToLowerInvariant()).Append(": ").Append(b.Value).Append(']');
                sb.Append('\n');
                RenderTree(sb, d.ContentView, 1);
            }
        var map = ShownMap;
        if (map != null)
        {
            var markers = map.Markers.Where(m => m.Visible).ToList();
            for (var i = 0; i < markers.Count; i++) sb.Append("-- marker ").Append(i).Append(": ").Append(string.IsNullOrEmpty(markers[i].Title) ? markers[i].Icon?.ToString() : markers[i].Title).Append(string.IsNullOrEmpty(markers[i].Snippet) ? "" : " - " + markers[i].Snippet)
                    .Append(" at ").Append(markers[i].Position).Append('\n');
        }
        lock (HostRuntime.Toasts)
        {
            foreach (var t in HostRuntime.Toasts.Skip(_toastsSeen)) sb.Append("-- toast: ").Append(t.Text).Append('\n');
            _toastsSeen = HostRuntime.Toasts.Count;
        }
        lock (HostRuntime.Errors)
        {
            foreach (var e in HostRuntime.Errors.Skip(_errorsSeen)) sb.Append("-- the app failed (a device would close it): ").Append(e.GetType().Name).Append(": ").Append(e.Message).Append('\n');
            _errorsSeen = HostRuntime.Errors.Count;
        }
        lock (HostRuntime.ExternalIntents)
        {
            foreach (var i in HostRuntime.ExternalIntents.Skip(_externalSeen)) sb.Append("-- another app opens: ").Append(i).Append('\n');
            _externalSeen = HostRuntime.ExternalIntents.Count;
        }
        lock (HostRuntime.Notifications)
            for (var i = 0; i < HostRuntime.Notifications.Count; i++)
                sb.Append("-- notification ").Append(i).Append(": ").Append(HostRuntime.Notifications[i].Title).Append(" - ").Append(HostRuntime.Notifications[i].Text).Append('\n');
        lock (HostRuntime.Snackbars)
        {
            foreach (var s in HostRuntime.Snackbars.Where(s => s.IsShown)) sb.Append("-- snackbar: ").Append(s.Text).Append(s.ActionText != null ? " [" + s.ActionText + "]" : "").Append('\n');
        }
        return sb.ToString();
    }

    private static void RenderTree(StringBuilder sb, View view, int depth)
    {
        if (view == null) return;
        if (view.Visibility != ViewStates.Visible)
        {
            if (view.IdName != null) sb.Append(' ', depth * 2).Append(view.IdName).Append(' ').Append(view.GetType().Name).Append(" (").Append(view.Visibility.ToString().ToLowerInvariant()).Append(")\n");
            return;
        }
        var text = view.Describe();
        var shown = view.IdName != null || !string.IsNullOrEmpty(text);
        if (shown)
        {
            sb.Append(' ', depth * 2).Append(view.IdName ?? "-").Append(' ').Append(view.GetType().Name);
            if (!string.IsNullOrEmpty(text)) sb.Append(' ').Append(text);
            if (!view.Enabled) sb.Append(" (disabled)");
            sb.Append('\n');
        }
        if (view is Spinner spinner)
        {
            sb.Append(' ', (depth + 1) * 2).Append("choices: ").Append(string.Join(" | ", spinner.Options.Select((o, i) => i + " " + o))).Append('\n');
            return;
        }
        if (view is not ViewGroup group) return;
        var rows = view is AdapterView || view is AndroidX.RecyclerView.Widget.RecyclerView || view is AndroidX.ViewPager.Widget.ViewPager;
        var i = 0;
        foreach (var child in group.Children)
        {
            if (rows) sb.Append(' ', (depth + 1) * 2).Append("row ").Append(i++).Append(": ").Append(RowText(child)).Append('\n');
            else RenderTree(sb, child, shown ? depth + 1 : depth);
        }
    }

    /// <summary>A list row on one line: the texts and checks of its shown views, then its image.</summary>
    private static string RowText(View row)
    {
        var views = HostRuntime.Walk(row, true).ToList();
        var texts = views.OfType<TextView>().Select(t => t is CompoundButton ? t.Describe() : t.Text).Where(s => !string.IsNullOrEmpty(s));
        var image = views.OfType<ImageView>().Select(i => i.ImageUrl).FirstOrDefault(u => u != null);
        return string.Join(" | ", texts) + (image != null ? " (image " + image + ")" : "");
    }
}
