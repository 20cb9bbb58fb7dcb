// Stand-in for Android.Views: the view tree (state and events only, no drawing or measuring),
// the layout inflater that builds views from the app's layout XML, menus, touch events,
// GestureDetector, ViewTreeObserver and the input-method manager.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;
using Android.Widget;

namespace Android.Views
{
    /// <summary>
    /// Imitates Android's view layer as plain objects with no drawing or measuring: views hold
    /// state and raise click, touch and focus events, view groups keep child lists, and the
    /// inflater builds view trees from layout XML by reflection. Menus are read from menu XML,
    /// gestures are classified from Down, Move and Up events alone, and the keyboard is only a
    /// shown flag.
    /// </summary>
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    [Flags]
    public enum GravityFlags { Center = 17 }

    public enum MotionEventActions { Down = 0, Up = 1, Move = 2 }

    public class ContextThemeWrapper : ContextWrapper
    {
        public ContextThemeWrapper() { }
        public ContextThemeWrapper(Context baseContext, int themeResId) : base(baseContext) { SetTheme(themeResId); }
    }

    public interface IViewParent : Android.Runtime.IJavaObject
    {
        IViewParent Parent { get; }
    }

    public class MotionEvent : Java.Lang.Object
    {
        readonly float _x, _y;
        /// <summary>
        /// Motion events are built directly with a public constructor here, unlike Android, which
        /// creates them through MotionEvent.obtain; raw coordinates default to the view coordinates
        /// when not given.
        /// </summary>
        public MotionEvent(MotionEventActions action, float x, float y, float rawX = float.NaN, float rawY = float.NaN)
        {
            Action = action; _x = x; _y = y; RawX = float.IsNaN(rawX) ? x : rawX; RawY = float.IsNaN(rawY) ? y : rawY;
        }
        public MotionEventActions Action { get; }
        public float RawX { get; }
        public float RawY { get; }
        public float GetX() => _x;
        public float GetY() => _y;
    }

    public class View : Java.Lang.Object
    {
        IOnClickListener _clickListener;
        IOnTouchListener _touchListener;
        ViewTreeObserver _observer;
        bool _focused;

        public View(Context context) { Context = context; }
        /// <summary>
        /// The attribute set is ignored here; the inflater applies attributes afterwards through
        /// ApplyAttributes, whereas Android's View reads them in this constructor.
        /// </summary>
        public View(Context context, IAttributeSet attrs) : this(context) { }
        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context) { }

        public Context Context { get; }
        public virtual int Id { get; set; } = -1;
        /// <summary>The id's name in the app's Resource.Id (host).</summary>
        public string IdName => Id > 0 || Id < -1 ? HostRuntime.IdName(Id) : null;
        public Java.Lang.Object Tag { get; set; }
        public virtual ViewStates Visibility { get; set; }
        /// <summary>layout_gravity as the layout gives it (drawers).</summary>
        internal string LayoutGravity { get; set; }
        public virtual bool Enabled { get; set; } = true;
        public bool Clickable { get; set; }
        public float Alpha { get; set; } = 1;
        public string ContentDescription { get; set; }
        public int Height { get; set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public Drawable Background { get; set; }
        public int BackgroundColor { get; private set; }
        public IViewParent Parent => ParentGroup;
        internal ViewGroup ParentGroup { get; set; }
        public View RootView { get { var v = this; while (v.ParentGroup != null) v = v.ParentGroup; return v; } }
        public bool IsShown { get { for (var v = this; v != null; v = v.ParentGroup) if (v.Visibility != ViewStates.Visible) return false; return true; } }
        /// <summary>The observer of the tree this view is in (a detached tree's listeners join the window's when attached).</summary>
        public ViewTreeObserver ViewTreeObserver => RootView == this ? (_observer ??= new ViewTreeObserver()) : RootView.ViewTreeObserver;
        internal ViewTreeObserver OwnObserver { get => _observer; set => _observer = value; }
        public IBinder WindowToken { get; } = new Binder();
        /// <summary>The fragment whose view this is (set by the fragment manager).</summary>
        internal AndroidX.Fragment.App.Fragment OwnerFragment { get; set; }

        public event EventHandler Click;
        public event EventHandler<LongClickEventArgs> LongClick;
        public event EventHandler<TouchEventArgs> Touch;
        public event EventHandler<FocusChangeEventArgs> FocusChange;

        public void SetOnClickListener(IOnClickListener l) { _clickListener = l; Clickable = true; }
        public void SetOnTouchListener(IOnTouchListener l) => _touchListener = l;
        public bool HasOnClickListeners => _clickListener != null || Click != null;

        /// <summary>Runs the click listeners (as a tap that the view accepted).</summary>
        public virtual bool PerformClick()
        {
            bool handled = false;
            if (_clickListener != null) { _clickListener.OnClick(this); handled = true; }
            if (Click != null) { Click(this, EventArgs.Empty); handled = true; }
            return handled;
        }

        /// <summary>A touch reaches the view: touch listeners first, then OnTouchEvent.</summary>
        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            if (_touchListener != null && Enabled && _touchListener.OnTouch(this, e)) return true;
            if (Touch != null && Enabled) { var args = new TouchEventArgs(true, e); Touch(this, args); if (args.Handled) return true; }
            return OnTouchEvent(e);
        }

        public virtual bool OnTouchEvent(MotionEvent e)
        {
            // Only an Up on an enabled view that is clickable or has click listeners performs a
            // click; unlike Android there is no pressed state, long press or tap timeout.
            if (e.Action == MotionEventActions.Up && Enabled && (HasOnClickListeners || Clickable)) return PerformClick();
            return Clickable;
        }

        public bool RequestFocus()
        {
            // Only this view's own visibility is checked, so any visible view takes focus;
            // Android's requestFocus also refuses views that are not focusable.
            if (Visibility != ViewStates.Visible) return false;
            foreach (var v in HostRuntime.Walk(RootView).Where(v => v != this && v._focused)) v.SetFocused(false);
            SetFocused(true);
            return true;
        }

        public void ClearFocus() => SetFocused(false);

        void SetFocused(bool focused)
        {
            if (_focused == focused) return;
            _focused = focused;
            FocusChange?.Invoke(this, new FocusChangeEventArgs(focused));
        }

        public void SetBackgroundColor(Color color) { BackgroundColor = color.ToArgb(); Background = new ColorDrawable(color); }
        public void SetBackgroundResource(int resid) => Background = resid == 0 ? null : Drawable.FromResource(resid);
        /// <summary>
        /// Reports a fixed 1080 by 2340 frame, 900 shorter while the keyboard is shown, instead of
        /// the window's real visible area as Android does.
        /// </summary>
        public void GetWindowVisibleDisplayFrame(Rect outRect) => outRect.Set(0, 0, 1080, 2340 - (Android.Views.InputMethods.InputMethodManager.Instance.IsKeyboardShown ? 900 : 0));

        public View FindViewById(int id) => FindViewTraversal(id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewTraversal(id);
        internal virtual View FindViewTraversal(int id) => Id == id ? this : null;

        /// <summary>Applies the XML attributes a layout gives this view (called by the inflater after construction).</summary>
        internal virtual void ApplyAttributes(AttributeSet a)
        {
            var id = a.Get("id");
            if (id != null) Id = ResourceTable.ResolveId(id);
            LayoutGravity = a.Get("layout_gravity");
            switch (a.Get("visibility")) { case "gone": Visibility = ViewStates.Gone; break; case "invisible": Visibility = ViewStates.Invisible; break; }
            if (a.Get("enabled") == "false") Enabled = false;
            if (a.Get("clickable") == "true") Clickable = true;
            var tag = a.Get("tag");
            if (tag != null) Tag = ResourceTable.ResolveText(tag);
            var alpha = a.Get("alpha");
            if (alpha != null && float.TryParse(alpha, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var al)) Alpha = al;
            var cd = a.Get("contentDescription");
            if (cd != null) ContentDescription = ResourceTable.ResolveText(cd);
            var bg = a.Get("background");
            if (bg != null) { var c = ResourceTable.ParseColor(bg); if (c != null) SetBackgroundColor(new Color(c.Value)); else if (ResourceTable.ResolveReference(bg) != 0) SetBackgroundResource(ResourceTable.ResolveReference(bg)); }
        }

        /// <summary>Called once the inflater has built this view's children.</summary>
        protected internal virtual void OnFinishInflate() { }

        /// <summary>A short text of the view's state, for a host that prints screens.</summary>
        public virtual string Describe() => ContentDescription;

        public override string ToString() => GetType().Name + (IdName != null ? "#" + IdName : "");

        public interface IOnClickListener : Android.Runtime.IJavaObject { void OnClick(View v); }
        public interface IOnTouchListener : Android.Runtime.IJavaObject { bool OnTouch(View v, MotionEvent e); }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; }
            public bool Handled { get; set; }
            public MotionEvent Event { get; }
        }

        public class LongClickEventArgs : EventArgs
        {
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; }
            public bool HasFocus { get; }
        }
    }

    public class ViewGroup : View, IViewParent
    {
        readonly List<View> _children = new List<View>();

        public ViewGroup(Context context) : base(context) { }
        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public IReadOnlyList<View> Children => _children.ToList();
        public int ChildCount => _children.Count;
        public View GetChildAt(int index) => index >= 0 && index < _children.Count ? _children[index] : null;

        public virtual void AddView(View child) => AddView(child, -1);
        public virtual void AddView(View child, int index)
        {
            if (child == null) return;
            if (child.ParentGroup != null) throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call RemoveView() on the child's parent first.");
            child.ParentGroup = this;
            if (child.OwnObserver != null) { RootView.ViewTreeObserver.MergeFrom(child.OwnObserver); child.OwnObserver = null; }
            // An index below zero or past the child count appends the child; Android appends only
            // for -1 and throws for an index past the count.
            if (index < 0 || index > _children.Count) _children.Add(child); else _children.Insert(index, child);
        }
        public void AddView(View child, int width, int height) { child.LayoutParameters = new LayoutParams(width, height); AddView(child); }
        public virtual void RemoveView(View child)
        {
            if (child != null && _children.Remove(child)) child.ParentGroup = null;
        }
        public void RemoveViewAt(int index) => RemoveView(GetChildAt(index));
        public virtual void RemoveAllViews() { foreach (var c in _children.ToList()) RemoveView(c); }

        internal override View FindViewTraversal(int id)
        {
            if (Id == id) return this;
            foreach (var c in _children.ToList())
            {
                var v = c.FindViewTraversal(id);
                if (v != null) return v;
            }
            return null;
        }

        /// <summary>Where the inflater puts the XML children of this view (a layout that wraps its children overrides it).</summary>
        internal virtual ViewGroup InflateTarget => this;

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public int Width { get; set; }
            public int Height { get; set; }
        }
    }

    public class ViewTreeObserver : Java.Lang.Object
    {
        /// <summary>
        /// Only global-layout listeners are kept, and unlike Android's observer there is no way to
        /// remove one.
        /// </summary>
        readonly List<IOnGlobalLayoutListener> _layout = new List<IOnGlobalLayoutListener>();

        public void AddOnGlobalLayoutListener(IOnGlobalLayoutListener listener) => _layout.Add(listener);

        internal void MergeFrom(ViewTreeObserver other) => _layout.AddRange(other._layout);

        /// <summary>A layout pass happened (host).</summary>
        public void DispatchOnGlobalLayout()
        {
            foreach (var l in _layout.ToList()) l.OnGlobalLayout();
        }

        public interface IOnGlobalLayoutListener : Android.Runtime.IJavaObject { void OnGlobalLayout(); }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        LayoutInflater(Context context, AndroidX.Fragment.App.FragmentManager fragments) { Context = context; Fragments = fragments; }
        public Context Context { get; }
        /// <summary>The fragment manager that &lt;fragment&gt; tags join.</summary>
        internal AndroidX.Fragment.App.FragmentManager Fragments { get; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context, FindActivity(context)?.SupportFragmentManager);
        internal static LayoutInflater ForFragments(Context context, AndroidX.Fragment.App.FragmentManager fragments) => new LayoutInflater(context, fragments);

        static AndroidX.Fragment.App.FragmentActivity FindActivity(Context c)
        {
            for (int i = 0; c != null && i < 10; i++)
            {
                if (c is AndroidX.Fragment.App.FragmentActivity a) return a;
                c = (c as ContextWrapper)?.BaseContext;
            }
            return null;
        }

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var doc = LoadLayout(resource);
            // A layout that cannot be loaded yields an empty FrameLayout here, where Android
            // throws a resource-not-found exception.
            if (doc == null)
            {
                var empty = new FrameLayout(Context);
                if (attachToRoot && root != null) { root.AddView(empty); return root; }
                return empty;
            }
            var el = doc.Root;
            if (el.Name.LocalName == "merge")
            {
                if (root == null || !attachToRoot) throw new InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                BuildChildren(el, root);
                return root;
            }
            // With attachToRoot false the root is ignored; Android uses it to create the layout
            // params of the inflated view.
            var view = Build(el, null);
            if (attachToRoot && root != null) { root.AddView(view); return root; }
            return view;
        }

        XDocument LoadLayout(int resource)
        {
            if (resource == Android.Resource.Layout.SimpleSpinnerItem || resource == Android.Resource.Layout.SimpleSpinnerDropDownItem || resource == Android.Resource.Layout.SimpleListItem1)
                return XDocument.Parse("<TextView xmlns:android=\"http://schemas.android.com/apk/res/android\" android:id=\"@android:id/text1\" />");
            return ResourceTable.LoadXml("layout", "Layout", resource);
        }

        void BuildChildren(XElement el, ViewGroup parent)
        {
            foreach (var child in el.Elements()) Build(child, parent);
        }

        /// <summary>Builds the view for an element (and its children) and adds it to parent.</summary>
        View Build(XElement el, ViewGroup parent)
        {
            var name = el.Name.LocalName;
            var attrs = new AttributeSet(el);
            switch (name)
            {
                case "include":
                    {
                        var doc = ResourceTable.LoadXml("layout", "Layout", ResourceTable.ResolveReference(attrs.Get("layout", "")));
                        if (doc == null) return null;
                        if (doc.Root.Name.LocalName == "merge") { if (parent != null) BuildChildren(doc.Root, parent); return parent; }
                        var included = Build(doc.Root, parent);
                        if (included != null)
                        {
                            if (attrs.Get("id") != null) included.Id = ResourceTable.ResolveId(attrs.Get("id"));
                            if (attrs.Get("visibility") == "gone") included.Visibility = ViewStates.Gone;
                            else if (attrs.Get("visibility") == "invisible") included.Visibility = ViewStates.Invisible;
                        }
                        return included;
                    }
                // These elements are dropped here; Android gives focus to the parent for
                // requestFocus and sets a keyed tag on the parent for tag.
                case "requestFocus":
                case "tag":
                    return null;
                case "fragment":
                case "androidx.fragment.app.FragmentContainerView":
                    {
                        var cls = attrs.Get("name") ?? attrs.Get("class", "");
                        if (string.IsNullOrEmpty(cls) && name != "fragment") break;
                        var holder = new FrameLayout(Context);
                        holder.ApplyAttributes(attrs);
                        parent?.InflateTarget.AddView(holder);
                        if (Fragments == null) { HostRuntime.WriteLog("W/LayoutInflater: <fragment " + cls + "> outside a FragmentActivity"); return holder; }
                        Fragments.AddFromLayout(cls, holder, attrs.Get("tag", null, false));
                        return holder;
                    }
                case "view":
                    name = attrs.Get("class", null, false) ?? "View";
                    break;
            }
            var type = ViewTypes.Resolve(name);
            // An element with no matching class falls back to a FrameLayout or View with a logged
            // warning, where Android's inflater throws an InflateException.
            if (type == null)
            {
                HostRuntime.WriteLog("W/LayoutInflater: no stand-in for <" + name + ">; using " + (el.HasElements ? "FrameLayout" : "View"));
                type = el.HasElements ? typeof(FrameLayout) : typeof(View);
            }
            var view = Create(type, attrs);
            view.ApplyAttributes(attrs);
            parent?.InflateTarget.AddView(view);
            if (view is ViewGroup g) BuildChildren(el, g);
            view.OnFinishInflate();
            return view;
        }

        View Create(Type type, AttributeSet attrs)
        {
            var withAttrs = type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) });
            try
            {
                if (withAttrs != null) return (View)withAttrs.Invoke(new object[] { Context, attrs });
                // Falls back to a constructor taking only a Context; Android's inflater requires
                // the (Context, AttributeSet) constructor.
                return (View)Activator.CreateInstance(type, Context);
            }
            catch (System.Reflection.TargetInvocationException e) { throw new InflateException("Error inflating class " + type.FullName, e.InnerException); }
        }
    }

    public class InflateException : Java.Lang.RuntimeException
    {
        public InflateException(string message) : base(message) { }
        public InflateException(string message, Exception inner) : base(message) { InnerCause = inner; }
        public Exception InnerCause { get; }
        public override string ToString() => base.ToString() + (InnerCause != null ? " ---> " + InnerCause : "");
    }

    /// <summary>The attributes of a layout element.</summary>
    public sealed class AttributeSet : Java.Lang.Object, IAttributeSet
    {
        readonly XElement _el;
        internal AttributeSet(XElement el) { _el = el; }
        /// <summary>The value of an attribute by local name (any namespace: android:, app:, none).</summary>
        public string Get(string localName, string defaultValue = null, bool anyNamespace = true)
        {
            foreach (var a in _el.Attributes())
                if (!a.IsNamespaceDeclaration && a.Name.LocalName == localName && (anyNamespace || a.Name.Namespace == XNamespace.None)) return a.Value;
            return defaultValue;
        }
    }

    /// <summary>Element name to stand-in view class: android.widget/view names, AndroidX and Material full names, the app's own views.</summary>
    internal static class ViewTypes
    {
        static Dictionary<string, Type> _index;
        static readonly object _lock = new object();

        static string Key(string s) => s.Replace(".", "").Replace("_", "").ToLowerInvariant();

        public static Type Resolve(string name)
        {
            lock (_lock)
            {
                if (_index == null)
                {
                    _index = new Dictionary<string, Type>();
                    foreach (var t in AppDomain.CurrentDomain.GetAssemblies().SelectMany(HostRuntime.SafeTypes).Where(t => typeof(View).IsAssignableFrom(t) && !t.IsAbstract && t.FullName != null))
                    {
                        var full = t.FullName.Replace('+', '.');
                        _index.TryAdd(Key(full), t);
                        if (full.StartsWith("Android.Views.")) _index.TryAdd(Key("android.view." + t.Name), t);
                        if (full.StartsWith("Google.Android.")) _index.TryAdd(Key("com." + full), t);
                        if (full.StartsWith("Android.Gms.")) _index.TryAdd(Key("com.google." + full), t);
                    }
                }
                if (!name.Contains('.'))
                    foreach (var prefix in new[] { "Android.Widget.", "Android.Views.", "Android.Webkit." })
                        if (_index.TryGetValue(Key(prefix + name), out var simple)) return simple;
                return _index.TryGetValue(Key(name), out var t2) ? t2 : null;
            }
        }
    }

    // ---- menus ----
    public interface IMenuItem : Android.Runtime.IJavaObject
    {
        int ItemId { get; }
        string TitleFormatted { get; }
        Drawable Icon { get; }
        bool IsVisible { get; }
        bool IsEnabled { get; }
        bool IsChecked { get; }
        IMenuItem SetVisible(bool visible);
        IMenuItem SetTitle(string title);
        IMenuItem SetIcon(int iconRes);
    }

    public interface IMenu : Android.Runtime.IJavaObject
    {
        IMenuItem FindItem(int id);
    }

    /// <summary>A menu read from menu/NAME.xml (empty when a view has none).</summary>
    public class Menu : Java.Lang.Object, IMenu
    {
        readonly List<MenuItem> _items = new List<MenuItem>();
        /// <summary>Finds an item by id in this menu and its submenus.</summary>
        public IMenuItem FindItem(int id) => AllItems().FirstOrDefault(i => i.ItemId == id);
        public IEnumerable<MenuItem> AllItems() => _items.SelectMany(i => new[] { i }.Concat(i.Sub?.AllItems() ?? Enumerable.Empty<MenuItem>()));

        internal static Menu Load(int menuRes)
        {
            var menu = new Menu();
            var doc = ResourceTable.LoadXml("menu", "Menu", menuRes);
            if (doc != null) menu.Fill(doc.Root);
            return menu;
        }

        void Fill(XElement el)
        {
            foreach (var child in el.Elements())
            {
                var a = new AttributeSet(child);
                if (child.Name.LocalName == "group")
                {
                    int before = _items.Count;
                    Fill(child);
                    if (a.Get("visible") == "false") foreach (var i in _items.Skip(before)) i.SetVisible(false);
                    continue;
                }
                if (child.Name.LocalName != "item") continue;
                var item = new MenuItem
                {
                    ItemId = ResourceTable.ResolveId(a.Get("id")), TitleFormatted = ResourceTable.ResolveText(a.Get("title")),
                    IsVisible = a.Get("visible") != "false", IsEnabled = a.Get("enabled") != "false", IsChecked = a.Get("checked") == "true",
                };
                var icon = ResourceTable.ResolveReference(a.Get("icon"));
                if (icon != 0) item.SetIcon(icon);
                var sub = child.Element("menu");
                if (sub != null) { item.Sub = new Menu(); item.Sub.Fill(sub); }
                _items.Add(item);
            }
        }
    }

    public class MenuItem : Java.Lang.Object, IMenuItem
    {
        internal Menu Sub;
        public int ItemId { get; internal set; }
        public string TitleFormatted { get; internal set; }
        public Drawable Icon { get; private set; }
        public bool IsVisible { get; internal set; } = true;
        public bool IsEnabled { get; internal set; } = true;
        public bool IsChecked { get; internal set; }
        public string IdName => HostRuntime.IdName(ItemId);
        public IMenuItem SetVisible(bool visible) { IsVisible = visible; return this; }
        public IMenuItem SetTitle(string title) { TitleFormatted = title; return this; }
        public IMenuItem SetIcon(int iconRes) { Icon = Drawable.FromResource(iconRes); return this; }
        public override string ToString() => TitleFormatted;
    }

    // ---- gestures ----
    public class GestureDetector : Java.Lang.Object
    {
        readonly IOnGestureListener _listener;
        MotionEvent _down;

        public GestureDetector(Context context, IOnGestureListener listener) { _listener = listener; }

        /// <summary>Down, then Move (scroll) and Up: a short move is a tap, a long one a fling.</summary>
        public bool OnTouchEvent(MotionEvent e)
        {
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    _down = e;
                    return _listener.OnDown(e);
                case MotionEventActions.Move:
                    // Scroll distances are measured from the Down event, whereas Android passes
                    // the distance moved since the previous scroll callback.
                    return _down != null && _listener.OnScroll(_down, e, _down.GetX() - e.GetX(), _down.GetY() - e.GetY());
                case MotionEventActions.Up:
                    if (_down == null) return false;
                    var dx = e.GetX() - _down.GetX();
                    var dy = e.GetY() - _down.GetY();
                    var start = _down;
                    _down = null;
                    // A move under 10 on both axes is a tap, otherwise a fling with velocity ten
                    // times the offset, e.g. dx 50 gives 500; Android uses touch slop and a
                    // velocity tracker, and this stub never calls OnLongPress or OnShowPress.
                    if (Math.Abs(dx) < 10 && Math.Abs(dy) < 10) return _listener.OnSingleTapUp(e);
                    return _listener.OnFling(start, e, dx * 10, dy * 10);
            }
            return false;
        }

        public interface IOnGestureListener : Android.Runtime.IJavaObject
        {
            bool OnDown(MotionEvent e);
            bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);
            void OnLongPress(MotionEvent e);
            bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);
            void OnShowPress(MotionEvent e);
            bool OnSingleTapUp(MotionEvent e);
        }

        public class SimpleOnGestureListener : Java.Lang.Object, IOnGestureListener
        {
            public virtual bool OnDown(MotionEvent e) => false;
            public virtual bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY) => false;
            public virtual void OnLongPress(MotionEvent e) { }
            public virtual bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY) => false;
            public virtual void OnShowPress(MotionEvent e) { }
            public virtual bool OnSingleTapUp(MotionEvent e) => false;
        }
    }
}

namespace Android.Views.InputMethods
{
    [Flags]
    public enum HideSoftInputFlags { None = 0, ImplicitOnly = 1 }
    [Flags]
    public enum ShowFlags { Forced = 2 }

    /// <summary>The soft keyboard: only whether it is shown.</summary>
    public class InputMethodManager : Java.Lang.Object
    {
        internal static readonly InputMethodManager Instance = new InputMethodManager();
        bool _shown;
        /// <summary>Whether the keyboard is up. Requests take effect after the current work (the keyboard is another process); a change lays the window out again.</summary>
        public bool IsKeyboardShown => _shown;
        internal void Request(bool show) => HostRuntime.Post(() => Set(show));
        internal void Set(bool show)
        {
            if (_shown == show) return;
            _shown = show;
            HostRuntime.Post(() => HostRuntime.CurrentActivity?.DecorView.ViewTreeObserver.DispatchOnGlobalLayout());
        }
        /// <summary>
        /// The window token and flags are ignored and true is always returned; Android checks the
        /// token's window and the implicit-only flag.
        /// </summary>
        public bool HideSoftInputFromWindow(IBinder windowToken, [Android.Runtime.GeneratedEnum] HideSoftInputFlags flags) { Request(false); return true; }
        public bool ShowSoftInput(View view, [Android.Runtime.GeneratedEnum] ShowFlags flags) { Request(true); return true; }
        public void ToggleSoftInput([Android.Runtime.GeneratedEnum] ShowFlags showFlags, [Android.Runtime.GeneratedEnum] HideSoftInputFlags hideFlags) => Request(!_shown);
    }
}
