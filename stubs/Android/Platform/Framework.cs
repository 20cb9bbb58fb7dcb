// Stand-in for the smaller Android framework namespaces the app calls: Android.Graphics (colours,
// bitmaps as named placeholders, geometry), Android.Graphics.Drawables, Android.Text (text
// events, HTML to plain text), Android.Transitions (listeners told at once), Android.Util (Log to
// stderr), Android.Locations. No pixels are drawn anywhere.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Android.App;
using Android.Content;
using Android.Views;

namespace Android.Graphics
{
    public struct Color
    {
        readonly int _argb;
        public Color(int argb) { _argb = argb; }
        public int ToArgb() => _argb;
        public static implicit operator int(Color c) => c._argb;
        public static implicit operator Color(int argb) => new Color(argb);
        public static Color White => new Color(unchecked((int)0xffffffff));
        public override string ToString() => "#" + ((uint)_argb).ToString("x8");
    }

    public class Point : Java.Lang.Object
    {
        public Point(int x, int y) { X = x; Y = y; }
        public int X { get; set; }
        public int Y { get; set; }
    }

    public class Rect : Java.Lang.Object
    {
        public Rect() { }
        public int Bottom { get; set; }
        /// <summary>
        /// Keeps only the bottom edge; left, top and right are dropped, while Android's Rect stores
        /// all four.
        /// </summary>
        public void Set(int left, int top, int right, int bottom) => Bottom = bottom;
    }

    /// <summary>A bitmap is only its size and where it came from (a URL or resource name).</summary>
    public class Bitmap : Java.Lang.Object
    {
        internal Bitmap(int width, int height, string source) { Width = width; Height = height; Source = source; }
        public int Width { get; }
        public int Height { get; }
        public string Source { get; internal set; }
        /// <summary>
        /// The config is ignored and no pixel memory exists; the bitmap has no source.
        /// </summary>
        public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap(width, height, null);
        public override string ToString() => Source ?? $"bitmap {Width}x{Height}";

        public sealed class Config : Java.Lang.Object
        {
            Config() { }
            public static Config Argb8888 { get; } = new Config();
        }
    }

    public class PorterDuff : Java.Lang.Object
    {
        public sealed class Mode : Java.Lang.Object
        {
            Mode() { }
            public static Mode SrcAtop { get; } = new Mode();
        }
    }

    public sealed class BlendMode : Java.Lang.Object
    {
        BlendMode() { }
        public static BlendMode SrcAtop { get; } = new BlendMode();
    }

    public class ColorFilter : Java.Lang.Object
    {
        public Color Color { get; protected set; }
    }

    public class BlendModeColorFilter : ColorFilter
    {
        /// <summary>
        /// The mode is ignored here and in PorterDuffColorFilter; only the colour is kept.
        /// </summary>
        public BlendModeColorFilter(int color, BlendMode mode) { Color = color; }
    }

    public class PorterDuffColorFilter : ColorFilter
    {
        public PorterDuffColorFilter(Color color, PorterDuff.Mode mode) { Color = color; }
    }
}

namespace Android.Graphics.Drawables
{
    /// <summary>A drawable is its resource name (or colour) and its filter.</summary>
    public class Drawable : Java.Lang.Object
    {
        public string Name { get; protected set; }
        public int ResourceId { get; private set; }
        public ColorFilter ColorFilter { get; private set; }

        public static Drawable FromResource(int id) => new Drawable { ResourceId = id, Name = ResourceTable.NameOfAny(id) ?? "#" + id };
        public void SetColorFilter(ColorFilter colorFilter) => ColorFilter = colorFilter;
        public void SetColorFilter(Color color, PorterDuff.Mode mode) => ColorFilter = new PorterDuffColorFilter(color, mode);
        public override string ToString() => Name;
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color) { Color = color; Name = color.ToString(); }
        public Color Color { get; }
    }

    public class Icon : Java.Lang.Object
    {
    }
}

namespace Android.Text
{
    public interface ISpanned : Java.Lang.ICharSequence { }
    public interface IEditable : ISpanned { }

    /// <summary>Plain text standing for styled text.</summary>
    public class SpannedString : Java.Lang.Object, ISpanned
    {
        readonly string _text;
        public SpannedString(string text) { _text = text ?? ""; }
        public IEnumerator<char> GetEnumerator() => _text.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public override string ToString() => _text;
    }

    public class Editable : SpannedString, IEditable
    {
        public Editable(string text) : base(text) { }
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int before, int after) { Text = text is string s ? new SpannedString(s) : text; Start = start; BeforeCount = before; AfterCount = after; }
        /// <summary>The text (its ToString() is the text).</summary>
        public IEnumerable<char> Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs(IEditable editable) { Editable = editable; }
        public IEditable Editable { get; }
    }

    [Flags]
    public enum FromHtmlOptions { ModeLegacy = 0 }

    public static class Html
    {
        /// <summary>HTML to its text: line breaks kept, tags dropped, entities decoded.</summary>
        public static ISpanned FromHtml(string source, FromHtmlOptions flags) => FromHtml(source);
        /// <summary>
        /// Returns plain text with no spans and ignores any flags; a closing block tag gives one
        /// line break, whereas Android's legacy mode separates blocks with a blank line.
        /// </summary>
        public static ISpanned FromHtml(string source)
        {
            if (source == null) return new SpannedString("");
            var s = Regex.Replace(source, @"<\s*br\s*/?\s*>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<\s*/\s*(p|div|li|h\d)\s*>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<\s*li\s*>", "• ", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, "<[^>]+>", "");
            return new SpannedString(System.Net.WebUtility.HtmlDecode(s).Trim('\n'));
        }
    }

}

namespace Android.Text.Style
{
    /// <summary>Nothing of it is called; it holds the namespace, which the app imports.</summary>
    public class ForegroundColorSpan : Java.Lang.Object
    {
    }
}

namespace Android.Text.Format
{
    public static class DateFormat
    {
        /// <summary>
        /// Reads only the current culture's short time pattern and ignores the context, while
        /// Android first checks the user's 24-hour setting.
        /// </summary>
        public static bool Is24HourFormat(Context context) => System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern.Contains('H');
    }
}

namespace Android.Text.Method
{
    public interface IMovementMethod : Android.Runtime.IJavaObject { }

    public class LinkMovementMethod : Java.Lang.Object, IMovementMethod
    {
        public static IMovementMethod Instance { get; } = new LinkMovementMethod();
    }
}

namespace Android.Transitions
{
    /// <summary>A transition: no animation runs, so the listeners hear start and end at once (end after the current work).</summary>
    public class Transition : Java.Lang.Object
    {
        internal readonly List<ITransitionListener> Listeners = new List<ITransitionListener>();
        public Transition AddListener(ITransitionListener listener) { Listeners.Add(listener); return this; }
        /// <summary>
        /// Does nothing; Android records the exclusion.
        /// </summary>
        public Transition ExcludeChildren(View target, bool exclude) => this;

        public interface ITransitionListener : Android.Runtime.IJavaObject
        {
            void OnTransitionEnd(Transition transition);
            void OnTransitionStart(Transition transition);
        }
    }

    public class AutoTransition : Transition { }

    public static class TransitionManager
    {
        public static void BeginDelayedTransition(ViewGroup sceneRoot) => BeginDelayedTransition(sceneRoot, null);
        public static void BeginDelayedTransition(ViewGroup sceneRoot, Transition transition)
        {
            // A null transition does nothing here, while Android then runs a default
            // AutoTransition.
            if (transition == null) return;
            var listeners = transition.Listeners.ToList();
            foreach (var l in listeners) l.OnTransitionStart(transition);
            HostRuntime.Post(() => { foreach (var l in listeners) l.OnTransitionEnd(transition); });
        }
    }
}

namespace Android.Util
{
    public interface IAttributeSet : Android.Runtime.IJavaObject
    {
    }

    public class TypedValue : Java.Lang.Object
    {
        public int Data { get; set; }
    }

    /// <summary>Logcat: lines go to standard error as "L/tag: message".</summary>
    public static class Log
    {
        /// <summary>
        /// Returns 0; Android's Log methods return the number of bytes written.
        /// </summary>
        static int Write(char level, string tag, string msg) { HostRuntime.WriteLog(level + "/" + tag + ": " + msg); return 0; }
        static string F(string format, object[] args) => args == null || args.Length == 0 ? format : string.Format(format, args);
        public static int Debug(string tag, string msg) => Write('D', tag, msg);
        public static int Debug(string tag, string format, params object[] args) => Write('D', tag, F(format, args));
        public static int Info(string tag, string msg) => Write('I', tag, msg);
        public static int Warn(string tag, string msg) => Write('W', tag, msg);
        public static int Error(string tag, string msg) => Write('E', tag, msg);
        public static int Error(string tag, string format, params object[] args) => Write('E', tag, F(format, args));
    }
}

namespace Android.Locations
{
    public class Location : Java.Lang.Object
    {
        public Location(string provider) { Provider = provider; }
        public string Provider { get; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public float Accuracy { get; set; }
    }
}
