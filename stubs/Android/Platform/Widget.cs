// Stand-in for Android.Widget: text, buttons, checkable views, images, layouts, pickers, adapters
// (setting a spinner's adapter builds its selected row as a child view) and toasts
// (recorded in HostRuntime.Toasts). Views keep their state and raise their events; the host acts
// on them through PerformClick, Text, Checked, SetSelection, PerformItemClick.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public enum ToastLength { Short = 0, Long = 1 }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class TextView : View
    {
        string _text = "";

        public TextView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

        /// <summary>Setting the text raises the text-changed events, as on a device.</summary>
        public string Text
        {
            get => _text;
            set
            {
                var old = _text;
                var text = value ?? "";
                _text = text;
                TextChanged?.Invoke(this, new TextChangedEventArgs(text, 0, old.Length, text.Length));
                var editable = new Editable(text);
                AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(editable));
            }
        }

        public Java.Lang.ICharSequence TextFormatted { get => new SpannedString(_text); set => Text = value?.ToString(); }
        public string Hint { get; set; }
        public string Error { get; set; }
        public int CurrentTextColor { get; private set; }
        public Android.Text.Method.IMovementMethod MovementMethod { get; set; }
        public Drawable[] CompoundDrawables { get; private set; } = new Drawable[4];

        public void SetTextColor(Color color) => CurrentTextColor = color.ToArgb();
        public void SetCompoundDrawablesRelativeWithIntrinsicBounds(Drawable start, Drawable top, Drawable end, Drawable bottom) => CompoundDrawables = new[] { start, top, end, bottom };
        public Drawable[] GetCompoundDrawablesRelative() => CompoundDrawables.ToArray();
        public Drawable[] GetCompoundDrawables() => CompoundDrawables.ToArray();

        internal override void ApplyAttributes(AttributeSet a)
        {
            base.ApplyAttributes(a);
            var t = a.Get("text");
            if (t != null) _text = ResourceTable.ResolveText(t) ?? "";
            var h = a.Get("hint");
            if (h != null) Hint = ResourceTable.ResolveText(h);
            var sides = new[] { a.Get("drawableStart") ?? a.Get("drawableLeft"), a.Get("drawableTop"), a.Get("drawableEnd") ?? a.Get("drawableRight"), a.Get("drawableBottom") }
                .Select(ResourceTable.ResolveReference).ToArray();
            if (sides.Any(r => r != 0)) CompoundDrawables = sides.Select(r => r == 0 ? null : Drawable.FromResource(r)).ToArray();
        }

        public override string Describe() => "\"" + (string.IsNullOrEmpty(_text) && !string.IsNullOrEmpty(Hint) ? "(" + Hint + ")" : _text) + "\"" + (string.IsNullOrEmpty(Error) ? "" : " error: " + Error);
    }

    public class EditText : TextView
    {
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class Button : TextView
    {
        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { Clickable = true; }
        public override string Describe() => "[" + Text + "]";
    }

    public abstract class CompoundButton : Button
    {
        bool _checked;

        protected CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        /// <summary>Setting Checked raises CheckedChange when it changes, as on a device.</summary>
        public bool Checked
        {
            get => _checked;
            set
            {
                if (_checked == value) return;
                _checked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
                OnCheckedChanged();
            }
        }

        internal virtual void OnCheckedChanged() { }
        public virtual void Toggle() => Checked = !Checked;

        /// <summary>
        /// Unlike Android, where this returns whether a click listener ran, this stub always
        /// returns true after toggling.
        /// </summary>
        public override bool PerformClick()
        {
            Toggle();
            base.PerformClick();
            return true;
        }

        internal override void ApplyAttributes(AttributeSet a)
        {
            base.ApplyAttributes(a);
            if (a.Get("checked") == "true") _checked = true;
        }

        public override string Describe() => (Checked ? "[x] " : "[ ] ") + Text;

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }
            public bool IsChecked { get; }
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class Switch : CompoundButton
    {
        public Switch(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class ToggleButton : CompoundButton
    {
        public ToggleButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        /// <summary>A radio button is only checked by a tap, never unchecked.</summary>
        public override void Toggle() { if (!Checked) Checked = true; }
        internal override void OnCheckedChanged() { if (Checked && ParentGroup is RadioGroup g) g.ChildChecked(this); }
        public override string Describe() => (Checked ? "(o) " : "( ) ") + Text;
    }

    public class RadioGroup : LinearLayout
    {
        public RadioGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public int CheckedRadioButtonId { get; private set; } = -1;
        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public void Check(int id)
        {
            if (id == CheckedRadioButtonId && id != -1) return;
            if (id == -1) { ClearCheck(); return; }
            foreach (var rb in Children.OfType<RadioButton>()) if (rb.Id == id) rb.Checked = true;
            if (CheckedRadioButtonId != id) SetChecked(id);
        }

        public void ClearCheck()
        {
            foreach (var rb in Children.OfType<RadioButton>()) rb.Checked = false;
            SetChecked(-1);
        }

        internal void ChildChecked(RadioButton button)
        {
            foreach (var rb in Children.OfType<RadioButton>()) if (rb != button) rb.Checked = false;
            SetChecked(button.Id);
        }

        void SetChecked(int id)
        {
            if (CheckedRadioButtonId == id) return;
            CheckedRadioButtonId = id;
            CheckedChange?.Invoke(this, new CheckedChangeEventArgs(id));
        }

        internal override void ApplyAttributes(AttributeSet a)
        {
            base.ApplyAttributes(a);
            var c = a.Get("checkedButton");
            if (c != null) CheckedRadioButtonId = ResourceTable.ResolveId(c);
        }

        protected internal override void OnFinishInflate()
        {
            var rb = CheckedRadioButtonId != -1 ? Children.OfType<RadioButton>().FirstOrDefault(r => r.Id == CheckedRadioButtonId) : Children.OfType<RadioButton>().FirstOrDefault(r => r.Checked);
            if (rb != null) { CheckedRadioButtonId = rb.Id; foreach (var r in Children.OfType<RadioButton>()) r.Checked = r == rb; }
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(int checkedId) { CheckedId = checkedId; }
            public int CheckedId { get; }
        }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public Drawable Drawable { get; private set; }
        /// <summary>The URL an image loader (Glide) put in this view, or null.</summary>
        public string ImageUrl { get; internal set; }

        public void SetImageResource(int resId) { ImageUrl = null; Drawable = resId == 0 ? null : Drawable.FromResource(resId); }
        public void SetImageDrawable(Drawable drawable) { ImageUrl = null; Drawable = drawable; }

        internal override void ApplyAttributes(AttributeSet a)
        {
            base.ApplyAttributes(a);
            var src = ResourceTable.ResolveReference(a.Get("src") ?? a.Get("srcCompat"));
            if (src != 0) Drawable = Drawable.FromResource(src);
        }

        public override string Describe() => "image " + (ImageUrl ?? Drawable?.ToString() ?? "(none)") + (string.IsNullOrEmpty(ContentDescription) ? "" : " \"" + ContentDescription + "\"");
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { Clickable = true; }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public int Progress { get; set; }
        public int Max { get; set; } = 100;
        public bool Indeterminate { get; set; } = true;
        public override string Describe() => Indeterminate ? "(busy)" : Progress + "/" + Max;
    }

    public class NumberPicker : LinearLayout
    {
        public NumberPicker(Context context) : base(context) { }
        public int MinValue { get; set; }
        public int MaxValue { get; set; }
        /// <summary>
        /// Value is stored exactly as given. Android's NumberPicker keeps it within
        /// MinValue..MaxValue, clamping it or wrapping it around.
        /// </summary>
        public int Value { get; set; }
        public string[] DisplayedValues { get; private set; }
        public void SetDisplayedValues(string[] displayedValues) => DisplayedValues = displayedValues;
        public override string Describe() => DisplayedValues != null && Value >= 0 && Value < DisplayedValues.Length ? DisplayedValues[Value] : Value.ToString();
    }

    public class DatePicker : FrameLayout
    {
        public DatePicker(Context context) : base(context) { }
        /// <summary>
        /// Until UpdateDate is called, the date fields stay 0. A real DatePicker starts at the
        /// current date.
        /// </summary>
        public int Year { get; private set; }
        /// <summary>0-based.</summary>
        public int Month { get; private set; }
        public int DayOfMonth { get; private set; }
        public void UpdateDate(int year, int month, int dayOfMonth) { Year = year; Month = month; DayOfMonth = dayOfMonth; }
    }

    public class TimePicker : FrameLayout
    {
        public TimePicker(Context context) : base(context) { }
        /// <summary>
        /// Hour and Minute start at 0 here. A real TimePicker starts at the current time.
        /// </summary>
        public int Hour { get; set; }
        public int Minute { get; set; }
        public bool Is24HourView { get; private set; }
        public void SetIs24HourView(bool is24) => Is24HourView = is24;
    }

    // ---- adapters ----
    public interface IAdapter : Android.Runtime.IJavaObject
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
    }
    public interface ISpinnerAdapter : IAdapter { View GetDropDownView(int position, View convertView, ViewGroup parent); }

    public abstract class BaseAdapter : Java.Lang.Object, ISpinnerAdapter
    {
        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public virtual long GetItemId(int position) => position;
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent);
    }

    public class ArrayAdapter : BaseAdapter
    {
        internal readonly List<object> Items;
        readonly int _resource;
        int _dropDownResource;

        internal ArrayAdapter(Context context, int resource, IEnumerable<object> items) { Context = context; _resource = _dropDownResource = resource; Items = items.ToList(); }

        public Context Context { get; }
        public override int Count => Items.Count;
        /// <summary>
        /// A position out of range gives null here. Android's ArrayAdapter throws for it instead.
        /// </summary>
        public override Java.Lang.Object GetItem(int position) => position >= 0 && position < Items.Count ? Java.Lang.Object.Wrap(Items[position]) : null;
        public void SetDropDownViewResource(int resource) => _dropDownResource = resource;

        public static ArrayAdapter CreateFromResource(Context context, int textArrayResId, int textViewResId)
            => new ArrayAdapter(context, textViewResId, context.Resources.GetStringArray(textArrayResId));

        public override View GetView(int position, View convertView, ViewGroup parent) => Row(_resource, position, convertView, parent);
        public override View GetDropDownView(int position, View convertView, ViewGroup parent) => Row(_dropDownResource, position, convertView, parent);

        View Row(int resource, int position, View convertView, ViewGroup parent)
        {
            var view = convertView ?? LayoutInflater.From(Context).Inflate(resource, parent, false);
            // When the row is not itself a TextView, the stub falls back to the text1 child and
            // then to the first TextView found inside the row. Android's ArrayAdapter, given no
            // field id, throws when the row is not a TextView.
            var text = view as TextView ?? view.FindViewById<TextView>(Android.Resource.Id.Text1) ?? HostRuntime.Walk(view).OfType<TextView>().FirstOrDefault();
            if (text != null) text.Text = Items[position]?.ToString();
            return view;
        }
    }

    public class ArrayAdapter<T> : ArrayAdapter
    {
        public ArrayAdapter(Context context, int resource, T[] objects) : base(context, resource, objects.Cast<object>()) { }
    }

    public abstract class AdapterView : ViewGroup
    {
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public const int InvalidPosition = -1;

        public event EventHandler<ItemClickEventArgs> ItemClick;

        internal abstract IAdapter RawAdapter { get; }

        /// <summary>The user taps row N (host).</summary>
        public bool PerformItemClick(View view, int position, long id)
        {
            if (ItemClick == null) return false;
            ItemClick(this, new ItemClickEventArgs(this, view, position, id));
            return true;
        }

        public bool PerformItemClick(int position) => PerformItemClick(GetChildAt(position), position, RawAdapter?.GetItemId(position) ?? position);

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public class ItemSelectedEventArgs : ItemClickEventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) : base(parent, view, position, id) { }
        }
    }

    /// <summary>A spinner: the selected row is its child view; selection changes are reported after the current work, as a layout pass would.</summary>
    public class Spinner : AdapterView
    {
        ISpinnerAdapter _adapter;
        int _selected = InvalidPosition, _notified = InvalidPosition;
        bool _checkPosted;
        string[] _entries;

        public Spinner(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public ISpinnerAdapter Adapter
        {
            get => _adapter;
            set
            {
                _adapter = value;
                _selected = _adapter != null && _adapter.Count > 0 ? 0 : InvalidPosition;
                Changed();
            }
        }

        internal override IAdapter RawAdapter => _adapter;
        public int SelectedItemPosition => _selected;
        public long SelectedItemId => _selected < 0 ? long.MinValue : _adapter.GetItemId(_selected);
        public Java.Lang.Object SelectedItem => _selected < 0 || _adapter == null ? null : _adapter.GetItem(_selected);
        public int Count => _adapter?.Count ?? 0;

        public void SetSelection(int position) => SetSelection(position, false);
        public void SetSelection(int position, bool animate)
        {
            if (_adapter == null || position < 0 || position >= _adapter.Count) return;
            _selected = position;
            Changed();
        }

        void Changed()
        {
            if (_adapter != null && (_selected >= _adapter.Count || (_selected < 0 && _adapter.Count > 0))) _selected = _adapter.Count > 0 ? 0 : InvalidPosition;
            RemoveAllViews();
            if (_adapter != null && _selected >= 0)
            {
                var row = _adapter.GetView(_selected, null, this);
                if (row != null) { row.ParentGroup?.RemoveView(row); AddView(row); }
            }
            if (_checkPosted) return;
            _checkPosted = true;
            HostRuntime.Post(() =>
            {
                _checkPosted = false;
                if (_selected == _notified) return;
                _notified = _selected;
                if (_selected >= 0)
                    ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, GetChildAt(0), _selected, SelectedItemId));
            });
        }

        internal override void ApplyAttributes(AttributeSet a)
        {
            base.ApplyAttributes(a);
            var entries = ResourceTable.ResolveReference(a.Get("entries"));
            if (entries != 0) _entries = ResourceTable.GetArray(entries);
        }

        protected internal override void OnFinishInflate()
        {
            if (_entries != null) Adapter = new ArrayAdapter<string>(Context, Android.Resource.Layout.SimpleSpinnerItem, _entries);
        }

        /// <summary>The rows the user can pick from (host).</summary>
        public IReadOnlyList<string> Options => Enumerable.Range(0, Count).Select(i => _adapter.GetItem(i)?.ToString()).ToList();

        public override string Describe() => "<" + SelectedItem + ">";
    }

    public class Toast : Java.Lang.Object
    {
        Toast(Context context, string text, ToastLength duration) { Context = context; Text = text; Duration = duration; }
        public Context Context { get; }
        public string Text { get; set; }
        public ToastLength Duration { get; set; }
        public bool IsCancelled { get; private set; }
        public GravityFlags Gravity { get; private set; }

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(context, text, duration);
        public static Toast MakeText(Context context, int resId, ToastLength duration) => new Toast(context, context.GetString(resId), duration);

        /// <summary>
        /// Only the gravity is kept and the offsets are dropped, whereas Android's Toast keeps both
        /// offsets as well.
        /// </summary>
        public void SetGravity(GravityFlags gravity, int xOffset, int yOffset) => Gravity = gravity;

        public void Show()
        {
            lock (HostRuntime.Toasts) HostRuntime.Toasts.Add(this);
            HostRuntime.WriteLog("I/Toast: " + Text);
        }

        public void Cancel()
        {
            IsCancelled = true;
            lock (HostRuntime.Toasts) HostRuntime.Toasts.Remove(this);
        }
    }
}
