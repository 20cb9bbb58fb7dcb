// Stand-in for the AndroidX libraries the app calls: fragments (transactions run the fragment
// lifecycle and put each fragment's view in its container), AppCompat (activity, action bar,
// toolbar, AlertDialog, widgets), RecyclerView and ViewPager (every item is bound as a child
// view), ConstraintLayout (a ConstraintSet carries the visibility of each id), DrawerLayout
// and AndroidX.Core helpers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace AndroidX.Fragment.App
{
    public class Fragment : Java.Lang.Object
    {
        internal FragmentManager Manager;
        internal int ContainerId;
        internal int Level;
        internal View Holder;
        FragmentManager _child;

        public FragmentActivity Activity => Manager?.Activity;
        public Context Context => Manager?.Activity;
        public View View { get; internal set; }
        public Bundle Arguments { get; set; }
        public FragmentManager FragmentManager => Manager;
        public FragmentManager ChildFragmentManager => _child ??= new FragmentManager(null, this);
        internal FragmentManager ChildIfAny => _child;
        public string Tag { get; internal set; }
        public bool IsRemoving { get; internal set; }
        public Android.Content.Res.Resources Resources => Context?.Resources ?? throw new Java.Lang.IllegalStateException("Fragment " + this + " not attached to a context.");

        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnDestroyView() { }
        public virtual void OnActivityResult(int requestCode, int resultCode, Intent data) { }

        public FragmentActivity RequireActivity() => Activity ?? throw new Java.Lang.IllegalStateException("Fragment " + this + " not attached to an activity.");
        public Context RequireContext() => Context ?? throw new Java.Lang.IllegalStateException("Fragment " + this + " not attached to a context.");

        public void StartActivity(Intent intent) => RequireActivity().StartActivity(intent);
        public void StartActivityForResult(Intent intent, int requestCode) => HostRuntime.StartActivity(RequireActivity(), intent, requestCode, RequireActivity(), this);

        internal virtual void AfterViewCreated() { }
        internal virtual void AfterStart() { }

        public override string ToString() => GetType().Name + (Tag != null ? "{" + Tag + "}" : "");
    }

    public class FragmentActivity : Android.App.Activity
    {
        FragmentManager _fragments;
        public FragmentManager SupportFragmentManager => _fragments ??= new FragmentManager(this, null);
        internal override void DispatchFragments(LifeState state) => SupportFragmentManager.HostChanged();
    }

    /// <summary>Keeps the fragments of an activity (or a parent fragment) and moves them with their host's state.</summary>
    public class FragmentManager : Java.Lang.Object
    {
        readonly FragmentActivity _activity;
        readonly List<Fragment> _added = new List<Fragment>();
        readonly List<FragmentTransaction> _pending = new List<FragmentTransaction>();
        bool _executing;

        internal FragmentManager(FragmentActivity activity, Fragment parent) { _activity = activity; ParentFragment = parent; }

        internal FragmentActivity Activity => _activity ?? ParentFragment?.Activity;
        internal Fragment ParentFragment { get; }

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);
        /// <summary>
        /// This also searches the child managers of added fragments, unlike AndroidX, whose
        /// findFragmentById looks only at this manager's own fragments.
        /// </summary>
        public Fragment FindFragmentById(int id) => _added.LastOrDefault(f => f.ContainerId == id) ?? _added.Select(f => f.ChildIfAny?.FindFragmentById(id)).FirstOrDefault(f => f != null);

        public bool ExecutePendingTransactions()
        {
            // A nested call returns false here, unlike AndroidX, which throws
            // IllegalStateException when transactions are already being executed.
            if (_executing) return false;
            bool any = false;
            _executing = true;
            try
            {
                while (_pending.Count > 0)
                {
                    var t = _pending[0];
                    _pending.RemoveAt(0);
                    t.Run();
                    any = true;
                }
            }
            finally { _executing = false; }
            foreach (var f in _added.ToList()) f.ChildIfAny?.ExecutePendingTransactions();
            return any;
        }

        internal void Enqueue(FragmentTransaction t)
        {
            _pending.Add(t);
            HostRuntime.Post(() => ExecutePendingTransactions());
        }

        /// <summary>The level fragments may reach: 2 view created, 3 started, 4 resumed (0 when the host is gone).</summary>
        internal int HostLevel
        {
            get
            {
                if (ParentFragment != null) return ParentFragment.Level;
                if (_activity == null) return 0;
                return _activity.State switch
                {
                    Android.App.Activity.LifeState.Created => 2,
                    Android.App.Activity.LifeState.Started or Android.App.Activity.LifeState.Paused => 3,
                    Android.App.Activity.LifeState.Resumed => 4,
                    Android.App.Activity.LifeState.Stopped => 2,
                    _ => 0,
                };
            }
        }

        internal void HostChanged()
        {
            if (HostLevel > 0) ExecutePendingTransactions();
            foreach (var f in _added.ToList()) Move(f, HostLevel);
        }

        internal void AddFragment(Fragment f, int containerId, string tag)
        {
            if (f.Manager != null && f.Manager != this) throw new Java.Lang.IllegalStateException("Fragment already added: " + f);
            f.Manager = this; f.ContainerId = containerId; f.Tag = tag ?? f.Tag; f.IsRemoving = false;
            if (!_added.Contains(f)) _added.Add(f);
            Move(f, HostLevel);
        }

        internal void RemoveFragment(Fragment f)
        {
            if (!_added.Contains(f)) return;
            f.IsRemoving = true;
            Move(f, 0);
            _added.Remove(f);
            f.Manager = null;
        }

        /// <summary>A &lt;fragment android:name=...&gt; tag: the fragment is created and its view goes into the holder.</summary>
        internal void AddFromLayout(string className, FrameLayout holder, string tag)
        {
            var type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(HostRuntime.SafeTypes)
                .FirstOrDefault(t => typeof(Fragment).IsAssignableFrom(t) && (t.FullName == className || string.Equals(t.FullName, className, StringComparison.OrdinalIgnoreCase) || t.Name == className.Split('.').Last()));
            // An unknown class name is only logged here, and the holder is left empty. AndroidX
            // instead throws Fragment.InstantiationException when inflating such a tag.
            if (type == null) { HostRuntime.WriteLog("E/FragmentManager: no fragment class " + className); return; }
            var id = holder.Id;
            var f = FindFragmentById(id) is Fragment existing && existing.GetType() == type ? existing : (Fragment)Activator.CreateInstance(type);
            f.Holder = holder;
            if (f.Manager == null) AddFragment(f, id, tag);
            else Move(f, HostLevel);
            if (f.Level < 2) Move(f, 2);
        }

        View FindContainer(int id)
        {
            if (id == 0) return null;
            if (ParentFragment != null) return ParentFragment.View?.FindViewById(id);
            return _activity?.DecorView.FindViewById(id);
        }

        internal void Move(Fragment f, int target)
        {
            // An exception thrown from a lifecycle callback is recorded in HostRuntime.Errors and
            // the log instead of propagating. On a device it would crash the app.
            try { MoveUnsafe(f, target); }
            catch (Exception e)
            {
                lock (HostRuntime.Errors) HostRuntime.Errors.Add(e);
                HostRuntime.WriteLog("E/FragmentManager: " + f + ": " + e);
            }
        }

        void MoveUnsafe(Fragment f, int target)
        {
            var ctx = Activity;
            // OnCreate always gets a null bundle here, unlike AndroidX, which passes the saved
            // state when a fragment is recreated.
            if (f.Level < 1 && target >= 1)
            {
                f.Level = 1;
                f.OnCreate(null);
            }
            if (f.Level < 2 && target >= 2)
            {
                f.Level = 2;
                var container = (f.Holder ?? FindContainer(f.ContainerId)) as ViewGroup;
                if (f.ContainerId != 0 && container == null && f.Holder == null)
                    HostRuntime.WriteLog("W/FragmentManager: no view found for id " + (HostRuntime.IdName(f.ContainerId) ?? f.ContainerId.ToString()) + " for " + f);
                var view = f.OnCreateView(LayoutInflater.ForFragments(ctx, f.ChildFragmentManager), container, null);
                if (view != null)
                {
                    f.View = view;
                    view.OwnerFragment = f;
                    if (view.ParentGroup == null) container?.AddView(view);
                }
                f.AfterViewCreated();
                f.ChildIfAny?.HostChanged();
            }
            if (f.Level < 3 && target >= 3)
            {
                f.Level = 3;
                f.OnStart();
                f.AfterStart();
                f.ChildIfAny?.HostChanged();
            }
            if (f.Level < 4 && target >= 4)
            {
                f.Level = 4;
                f.OnResume();
                f.ChildIfAny?.HostChanged();
            }
            // Moving down calls no OnPause, OnStop, OnDestroy or OnDetach here, unlike AndroidX,
            // which calls onPause when a fragment leaves resumed, onStop when it leaves started,
            // and onDestroy and onDetach when it is removed. Only OnDestroyView runs.
            if (f.Level > 3 && target <= 3)
            {
                f.Level = 3;
                f.ChildIfAny?.HostChanged();
            }
            if (f.Level > 2 && target <= 2)
            {
                f.Level = 2;
                f.ChildIfAny?.HostChanged();
            }
            if (f.Level > 1 && target <= 1)
            {
                f.Level = 1;
                f.ChildIfAny?.HostChanged();
                f.OnDestroyView();
                f.View?.ParentGroup?.RemoveView(f.View);
                f.View = null;
            }
            if (f.Level > 0 && target <= 0)
            {
                f.Level = 0;
                f.ChildIfAny?.HostChanged();
            }
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        enum Op { Add, Remove }
        readonly FragmentManager _manager;
        readonly List<(Op op, Fragment f, int container, string tag)> _ops = new List<(Op, Fragment, int, string)>();
        bool _committed;

        internal FragmentTransaction(FragmentManager manager) { _manager = manager; }

        public FragmentTransaction Add(int containerViewId, Fragment fragment) => Do(Op.Add, fragment, containerViewId, null);
        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) => Do(Op.Add, fragment, containerViewId, tag);
        public FragmentTransaction Add(Fragment fragment, string tag) => Do(Op.Add, fragment, 0, tag);
        public FragmentTransaction Remove(Fragment fragment) => Do(Op.Remove, fragment, 0, null);

        FragmentTransaction Do(Op op, Fragment f, int container, string tag)
        {
            if (f == null) throw new Java.Lang.IllegalArgumentException("Cannot " + op + " a null fragment");
            _ops.Add((op, f, container, tag));
            return this;
        }

        /// <summary>Runs after the current work (on the main thread), as on a device.</summary>
        public int Commit()
        {
            if (_committed) throw new Java.Lang.IllegalStateException("commit already called");
            _committed = true;
            _manager.Enqueue(this);
            return -1;
        }

        internal void Run()
        {
            foreach (var (op, f, container, tag) in _ops)
                switch (op)
                {
                    case Op.Add: _manager.AddFragment(f, container, tag); break;
                    case Op.Remove: _manager.RemoveFragment(f); break;
                }
        }
    }

    /// <summary>A fragment shown as a dialog: OnCreateDialog gives the dialog, which shows while the fragment is started.</summary>
    public class DialogFragment : Fragment
    {

        public Dialog Dialog { get; private set; }
        public bool Cancelable { get; set; } = true;
        public bool ShowsDialog { get; set; } = true;

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(RequireContext());
        public void Show(FragmentManager manager, string tag) => manager.BeginTransaction().Add(this, tag).Commit();


        internal override void AfterViewCreated()
        {
            if (!ShowsDialog) return;
            Dialog = OnCreateDialog(null);
            if (Dialog == null) return;
            Dialog.SetCancelable(Cancelable);
            if (View != null) { View.ParentGroup?.RemoveView(View); Dialog.SetContentView(View); }
            Dialog.DismissEvent += (s, e) => { if (Manager != null && !IsRemoving) { IsRemoving = true; Manager.BeginTransaction().Remove(this).Commit(); } };
        }

        internal override void AfterStart() => Dialog?.Show();
        public override void OnDestroyView() { Dialog?.Dismiss(); base.OnDestroyView(); }
    }
}

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
    {
        public ActionBar SupportActionBar { get; private set; }

        public void SetSupportActionBar(AndroidX.AppCompat.Widget.Toolbar toolbar)
        {
            SupportActionBar = toolbar == null ? null : new ActionBar(toolbar, this);
            if (toolbar != null) toolbar.Title ??= Title;
        }

        public virtual bool OnSupportNavigateUp()
        {
            var parent = AndroidX.Core.App.NavUtils.GetParentActivityType(this);
            if (parent == null) return false;
            AndroidX.Core.App.NavUtils.NavigateUpFromSameTask(this);
            return true;
        }
    }

    public class ActionBar : Java.Lang.Object
    {
        readonly AppCompatActivity _activity;
        internal ActionBar(AndroidX.AppCompat.Widget.Toolbar toolbar, AppCompatActivity activity) { _activity = activity; toolbar.ActionBarOf = this; }
        public bool DisplayHomeAsUp { get; private set; }
        public bool DisplayShowTitle { get; private set; } = true;
        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) => DisplayHomeAsUp = showHomeAsUp;
        public void SetDisplayShowTitleEnabled(bool showTitle) => DisplayShowTitle = showTitle;

        /// <summary>The up arrow was tapped: up navigation.</summary>
        internal void Up()
        {
            if (DisplayHomeAsUp) _activity.OnSupportNavigateUp();
        }
    }

    public class AlertDialog : Android.App.AlertDialog
    {
        protected internal AlertDialog(Context context, int theme) : base(context, theme) { }

        public new class Builder : AlertDialogBuilder<Builder, AlertDialog>
        {
            public Builder(Context context) : base(context, 0) { }
            protected override AlertDialog NewDialog(Context context, int theme) => new AlertDialog(context, theme);
        }
    }

}

namespace AndroidX.AppCompat.Widget
{
    public class Toolbar : ViewGroup
    {
        Android.Views.Menu _menu;
        public Toolbar(Context context, IAttributeSet attrs) : base(context, attrs) { }

        internal AndroidX.AppCompat.App.ActionBar ActionBarOf;
        public string Title { get; set; }
        public IMenu Menu => _menu ??= new Android.Views.Menu();
        public event EventHandler<MenuItemClickEventArgs> MenuItemClick;

        /// <summary>The user taps the navigation (up) button (host).</summary>
        public void PerformNavigationClick() => ActionBarOf?.Up();

        /// <summary>The user picks a toolbar menu item (host).</summary>
        public bool PerformMenuItemClick(int itemId)
        {
            var item = Menu.FindItem(itemId);
            if (item == null) return false;
            var e = new MenuItemClickEventArgs(item);
            MenuItemClick?.Invoke(this, e);
            return e.Handled;
        }

        internal override void ApplyAttributes(Android.Views.AttributeSet a)
        {
            base.ApplyAttributes(a);
            var t = a.Get("title");
            if (t != null) Title = Android.ResourceTable.ResolveText(t);
            var m = Android.ResourceTable.ResolveReference(a.Get("menu"));
            if (m != 0) _menu = Android.Views.Menu.Load(m);
        }

        public override string Describe() => ActionBarOf == null || ActionBarOf.DisplayShowTitle ? Title : null;

        public class MenuItemClickEventArgs : EventArgs
        {
            public MenuItemClickEventArgs(IMenuItem item) { Item = item; }
            public IMenuItem Item { get; }
            public bool Handled { get; set; } = true;
        }
    }

    public class AppCompatSpinner : Spinner
    {
        public AppCompatSpinner(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

}

namespace AndroidX.RecyclerView.Widget
{
    /// <summary>A recycler view: every item of its adapter is created and bound as a child view (no recycling, no scrolling).</summary>
    public class RecyclerView : ViewGroup
    {
        public const int NoPosition = -1;
        Adapter _adapter;
        LayoutManager _layoutManager;
        readonly List<ViewHolder> _holders = new List<ViewHolder>();
        bool _binding, _again;

        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public override string Describe() => _adapter == null ? null : _holders.Count + " items";

        public void SetAdapter(Adapter adapter)
        {
            _adapter?.Detach(this);
            _adapter = adapter;
            _adapter?.Attach(this);
            Rebind();
        }

        public Adapter GetAdapter() => _adapter;
        public void SetLayoutManager(LayoutManager layout) => _layoutManager = layout;

        internal void Rebind()
        {
            if (_binding) { _again = true; return; }
            _binding = true;
            try
            {
                do
                {
                    _again = false;
                    foreach (var h in _holders) _adapter?.OnViewRecycled(h);
                    _holders.Clear();
                    RemoveAllViews();
                    if (_adapter == null) break;
                    int count = _adapter.ItemCount;
                    for (int i = 0; i < count; i++)
                    {
                        var holder = _adapter.OnCreateViewHolder(this, _adapter.GetItemViewType(i));
                        holder.Position = i;
                        _adapter.OnBindViewHolder(holder, i);
                        _holders.Add(holder);
                        holder.ItemView.ParentGroup?.RemoveView(holder.ItemView);
                        AddView(holder.ItemView);
                    }
                } while (_again);
            }
            finally { _binding = false; }
        }

        public abstract class Adapter : Java.Lang.Object
        {
            readonly List<RecyclerView> _views = new List<RecyclerView>();
            internal void Attach(RecyclerView rv) => _views.Add(rv);
            internal void Detach(RecyclerView rv) => _views.Remove(rv);

            public abstract int ItemCount { get; }
            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
            public abstract void OnBindViewHolder(ViewHolder holder, int position);
            public virtual int GetItemViewType(int position) => 0;
            public virtual void OnViewRecycled(Java.Lang.Object holder) { }

            void All(Action<RecyclerView> a) { foreach (var rv in _views.ToList()) HostRuntime.RunOnMain(() => a(rv)); }
            public void NotifyDataSetChanged() => All(rv => rv.Rebind());
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView) { ItemView = itemView ?? throw new Java.Lang.IllegalArgumentException("itemView may not be null"); }
            public View ItemView { get; }
            internal int Position = -1;
            public int LayoutPosition => Position;
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
        }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Vertical = 1;
        public LinearLayoutManager(Context context) : this(context, Vertical, false) { }
        /// <summary>
        /// The reverseLayout argument is ignored here, unlike AndroidX, where true lays items out
        /// from the end.
        /// </summary>
        public LinearLayoutManager(Context context, int orientation, bool reverseLayout) { Orientation = orientation; }
        public int Orientation { get; set; }
    }

}

namespace AndroidX.ViewPager.Widget
{
    public abstract class PagerAdapter : Java.Lang.Object
    {
        public const int PositionUnchanged = -1;
        public const int PositionNone = -2;
        internal event Action Changed;

        public abstract int Count { get; }
        public abstract bool IsViewFromObject(View view, Java.Lang.Object @object);
        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) => throw new Java.Lang.RuntimeException("Required method instantiateItem was not overridden");
        public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object) => throw new Java.Lang.RuntimeException("Required method destroyItem was not overridden");
        public virtual int GetItemPosition(Java.Lang.Object @object) => PositionUnchanged;
        public void NotifyDataSetChanged() => Changed?.Invoke();
    }

    /// <summary>A pager: every page of its adapter is instantiated; CurrentItem is the one shown.</summary>
    public class ViewPager : ViewGroup
    {
        PagerAdapter _adapter;
        int _current;
        readonly List<(int position, Java.Lang.Object item)> _items = new List<(int, Java.Lang.Object)>();

        public ViewPager(Context context) : base(context) { }
        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public event EventHandler<PageSelectedEventArgs> PageSelected;

        public PagerAdapter Adapter
        {
            get => _adapter;
            set
            {
                if (_adapter != null) { _adapter.Changed -= DataChanged; DestroyAll(); }
                _adapter = value;
                _current = 0;
                if (_adapter != null) { _adapter.Changed += DataChanged; Populate(); }
            }
        }

        public int CurrentItem { get => _current; set => SetCurrentItem(value, true); }

        /// <summary>
        /// The smoothScroll argument is ignored here: the page changes at once, whereas AndroidX
        /// animates the scroll when it is true.
        /// </summary>
        public void SetCurrentItem(int item, bool smoothScroll)
        {
            if (_adapter == null || _adapter.Count == 0) return;
            item = Math.Max(0, Math.Min(item, _adapter.Count - 1));
            if (item == _current) return;
            _current = item;
            PageSelected?.Invoke(this, new PageSelectedEventArgs(item));
        }

        /// <summary>The page view shown now (host).</summary>
        public View CurrentPage => _items.Where(i => i.position == _current).Select(i => Children.FirstOrDefault(c => _adapter.IsViewFromObject(c, i.item))).FirstOrDefault();

        public virtual bool OnInterceptTouchEvent(MotionEvent ev) => false;
        public override string Describe() => _adapter == null ? null : $"page {_current + 1} of {_adapter.Count}";

        void DestroyAll()
        {
            foreach (var (p, o) in _items.ToList()) _adapter.DestroyItem(this, p, o);
            _items.Clear();
        }

        void Populate()
        {
            for (int i = 0; i < _adapter.Count; i++) _items.Add((i, _adapter.InstantiateItem(this, i)));
            if (_current >= _adapter.Count) _current = Math.Max(0, _adapter.Count - 1);
        }

        void DataChanged()
        {
            bool rebuild = _items.Count != _adapter.Count || _items.Any(i => _adapter.GetItemPosition(i.item) == PagerAdapter.PositionNone);
            if (!rebuild) return;
            DestroyAll();
            Populate();
        }

        public class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs(int position) { Position = position; }
            public int Position { get; }
        }
    }
}

namespace AndroidX.ConstraintLayout.Widget
{
    public class ConstraintLayout : ViewGroup
    {
        public ConstraintLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    /// <summary>A group shows or hides the views it names (constraint_referenced_ids).</summary>
    public class Group : View
    {
        string[] _refs = Array.Empty<string>();
        public Group(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public int[] GetReferencedIds() => _refs.Select(Android.App.HostRuntime.IdOf).ToArray();

        public override ViewStates Visibility
        {
            get => base.Visibility;
            set
            {
                base.Visibility = value;
                var parent = ParentGroup;
                if (parent == null) return;
                foreach (var id in GetReferencedIds()) { var v = parent.FindViewById(id); if (v != null) v.Visibility = value; }
            }
        }

        internal override void ApplyAttributes(Android.Views.AttributeSet a)
        {
            base.ApplyAttributes(a);
            var refs = a.Get("constraint_referenced_ids");
            if (refs != null) _refs = refs.Split(',').Select(s => s.Trim()).Where(s => s.Length > 0).ToArray();
        }

        public override string Describe() => "group " + string.Join(",", _refs);
    }

    /// <summary>The visibility (and alpha) of each id in a constraint layout; ApplyTo sets them on the views with those ids.</summary>
    public class ConstraintSet : Java.Lang.Object
    {
        readonly Dictionary<int, (ViewStates visibility, float alpha)> _states = new Dictionary<int, (ViewStates, float)>();

        public void Clone(Context context, int constraintLayoutId)
        {
            _states.Clear();
            var doc = Android.ResourceTable.LoadXml("layout", "Layout", constraintLayoutId);
            if (doc != null) foreach (var el in doc.Root.Elements()) Read(el);
        }

        void Read(XElement el)
        {
            if (el.Name.LocalName == "include")
            {
                var inc = Android.ResourceTable.LoadXml("layout", "Layout", Android.ResourceTable.ResolveReference(el.Attributes().FirstOrDefault(a => a.Name.LocalName == "layout")?.Value));
                if (inc != null) Read(inc.Root);
            }
            string Attr(string n) => el.Attributes().FirstOrDefault(a => a.Name.LocalName == n)?.Value;
            var id = Android.ResourceTable.ResolveId(Attr("id"));
            if (id != 0)
            {
                var vis = Attr("visibility") switch { "gone" => ViewStates.Gone, "invisible" => ViewStates.Invisible, _ => ViewStates.Visible };
                float.TryParse(Attr("alpha") ?? "1", System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var alpha);
                _states[id] = (vis, alpha);
            }
        }


        public void ApplyTo(ConstraintLayout constraintLayout)
        {
            foreach (var v in Walk(constraintLayout))
                if (_states.TryGetValue(v.Id, out var s)) { v.Visibility = s.visibility; v.Alpha = s.alpha; }
        }

        /// <summary>The layout's own views: those inside a fragment's view belong to that fragment's layout.</summary>
        static IEnumerable<View> Walk(ViewGroup g)
        {
            foreach (var c in g.Children)
            {
                yield return c;
                if (c is ViewGroup cg && c.OwnerFragment == null)
                    foreach (var d in Walk(cg)) yield return d;
            }
        }
    }
}

namespace AndroidX.DrawerLayout.Widget
{
    /// <summary>A drawer layout: its drawer child (layout_gravity start/end) is shown only while open.</summary>
    public class DrawerLayout : ViewGroup
    {
        bool _open;
        public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        View Drawer => Children.FirstOrDefault(c => c.LayoutGravity != null && (c.LayoutGravity.Contains("start") || c.LayoutGravity.Contains("left") || c.LayoutGravity.Contains("end") || c.LayoutGravity.Contains("right")))
            ?? Children.OfType<Google.Android.Material.Navigation.NavigationView>().FirstOrDefault();

        /// <summary>
        /// The gravity argument is ignored here. AndroidX checks the drawer at that gravity; this
        /// stub reports one open flag for the whole layout.
        /// </summary>
        public bool IsDrawerOpen(int gravity) => _open;
        public void OpenDrawer(int gravity) => SetOpen(true);
        public void CloseDrawers() => SetOpen(false);

        void SetOpen(bool open)
        {
            var drawer = Drawer;
            if (drawer != null) drawer.Visibility = open ? ViewStates.Visible : ViewStates.Gone;
            _open = open;
        }

        protected internal override void OnFinishInflate() { var d = Drawer; if (d != null) d.Visibility = ViewStates.Gone; }

        public override string Describe() => _open ? "drawer open" : "drawer closed";
    }
}

namespace AndroidX.Core.App
{
    public static class ActivityCompat
    {
        public static void RequestPermissions(Android.App.Activity activity, string[] permissions, int requestCode) => activity.RequestPermissionsFromHost(permissions, requestCode);
        /// <summary>No rationale is due: the user has not refused before.</summary>
        public static bool ShouldShowRequestPermissionRationale(Android.App.Activity activity, string permission) => false;
    }

    public static class NavUtils
    {
        internal static Type GetParentActivityType(Android.App.Activity activity)
            => activity.GetType().GetCustomAttributes(typeof(ActivityAttribute), true).Cast<ActivityAttribute>().FirstOrDefault()?.ParentActivity;

        /// <summary>Goes to the parent activity ([Activity(ParentActivity=...)]), clearing the screens above it.</summary>
        public static void NavigateUpFromSameTask(Android.App.Activity sourceActivity)
        {
            var parent = GetParentActivityType(sourceActivity);
            if (parent == null) throw new Java.Lang.IllegalArgumentException("Activity " + sourceActivity.GetType().Name + " does not have a parent activity name specified.");
            var intent = new Intent(sourceActivity, parent);
            intent.AddFlags(ActivityFlags.ClearTop);
            sourceActivity.StartActivity(intent);
            sourceActivity.Finish();
        }
    }

    public static class NotificationCompat
    {

        public abstract class Style : Java.Lang.Object { }

        public class BigPictureStyle : Style
        {
            public Android.Graphics.Bitmap Picture { get; private set; }
            public BigPictureStyle BigPicture(Android.Graphics.Bitmap b) { Picture = b; return this; }
            /// <summary>
            /// The icon is ignored here and nothing is stored, unlike AndroidX, which shows it as
            /// the large icon while the notification is expanded.
            /// </summary>
            public BigPictureStyle BigLargeIcon(Android.Graphics.Drawables.Icon icon) => this;
        }

        public class Builder : Java.Lang.Object
        {
            readonly Notification _n;
            public Builder(Context context, string channelId) { _n = new Notification { ChannelId = channelId }; }
            public Builder SetSmallIcon(int icon) { _n.SmallIcon = icon; return this; }
            public Builder SetContentTitle(string title) { _n.Title = title; return this; }
            public Builder SetContentText(string text) { _n.Text = text; return this; }
            public Builder SetAutoCancel(bool autoCancel) { _n.AutoCancel = autoCancel; return this; }
            public Builder SetContentIntent(PendingIntent intent) { _n.ContentIntent = intent; return this; }
            public Builder SetLargeIcon(Android.Graphics.Bitmap icon) { _n.LargeIcon = icon; return this; }
            public Builder SetStyle(Style style) { _n.Style = style; return this; }
            public Notification Build() => _n;
        }
    }

    public class NotificationManagerCompat : Java.Lang.Object
    {
        NotificationManagerCompat() { }
        public static NotificationManagerCompat From(Context context) => new NotificationManagerCompat();
        public void Notify(int id, Notification notification) => NotificationManager.Instance.Notify(id, notification);
    }

    public class TaskStackBuilder : Java.Lang.Object
    {
        readonly Context _context;
        readonly List<Intent> _intents = new List<Intent>();
        TaskStackBuilder(Context context) { _context = context; }
        public static TaskStackBuilder Create(Context context) => new TaskStackBuilder(context);
        public TaskStackBuilder AddNextIntent(Intent nextIntent) { _intents.Add(nextIntent); return this; }
        /// <summary>
        /// Only the last intent is used here, unlike AndroidX, which builds a pending intent for
        /// the whole stack so that back from the target walks through the earlier intents.
        /// </summary>
        public PendingIntent GetPendingIntent(int requestCode, int flags) => _intents.Count == 0 ? null : PendingIntent.GetActivity(_context, requestCode, _intents[^1], (PendingIntentFlags)flags);
    }
}

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
        public static Android.Content.PM.Permission CheckSelfPermission(Context context, string permission)
            => HostRuntime.GrantedPermissions.Contains(permission) ? Android.Content.PM.Permission.Granted : Android.Content.PM.Permission.Denied;
        public static int GetColor(Context context, int id) => context.Resources.GetColor(id, null);
    }
}

namespace AndroidX.Core.Content.Resources
{
    public static class ResourcesCompat
    {
        public static int GetColor(Android.Content.Res.Resources res, int id, Android.Content.Res.Resources.Theme theme) => res.GetColor(id, theme);
    }
}

namespace AndroidX.Core.View
{
    public static class GravityCompat
    {
        public const int Start = 8388611;
    }

}
