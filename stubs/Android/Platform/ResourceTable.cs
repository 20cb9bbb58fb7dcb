// Stand-in for the Android resource system: names come from the app's resource designer class
// (HostRuntime.ResourceClass, by reflection), values from the app's Resources folder
// (values/*.xml, layout/, menu/, raw/) under HostRuntime.ResourcesPath. Also the framework's own
// few resources (Android.Resource) and the Manifest permission names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Android.App;

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
        }
    }

    /// <summary>The framework's resources (android.R).</summary>
    public sealed class Resource
    {
        public sealed class Layout
        {
            public const int SimpleListItem1 = 0x01090003;
            public const int SimpleSpinnerItem = 0x01090008;
            public const int SimpleSpinnerDropDownItem = 0x01090009;
        }
        public sealed class Id
        {
            public const int Content = 0x01020002;
            public const int Text1 = 0x01020014;
        }
    }

    internal static class ResourceTable
    {
        static readonly object _lock = new object();
        static Dictionary<string, Dictionary<string, int>> _byName;
        static Dictionary<int, (string kind, string name)> _byValue;
        static Dictionary<string, Dictionary<string, XElement>> _values;
        static readonly Dictionary<string, XDocument> _files = new Dictionary<string, XDocument>();
        static readonly HashSet<string> _warned = new HashSet<string>();
        static int _nextAppId = 0x7f3f0000, _nextAndroidId = 0x01021000;

        static readonly Dictionary<string, string> _tagKind = new Dictionary<string, string>
        {
            ["string"] = "String", ["array"] = "Array", ["string-array"] = "Array", ["integer-array"] = "Array", ["color"] = "Color",
            ["dimen"] = "Dimension", ["integer"] = "Integer", ["bool"] = "Boolean", ["style"] = "Style", ["plurals"] = "Plurals",
            ["id"] = "Id", ["layout"] = "Layout", ["menu"] = "Menu", ["drawable"] = "Drawable", ["mipmap"] = "Mipmap", ["raw"] = "Raw",
            ["attr"] = "Attribute", ["xml"] = "Xml", ["anim"] = "Animation", ["font"] = "Font",
        };

        public static void Reset() { lock (_lock) { _byName = null; _byValue = null; _values = null; _files.Clear(); } }

        static void EnsureNames()
        {
            if (_byName != null) return;
            var byName = new Dictionary<string, Dictionary<string, int>>();
            var byValue = new Dictionary<int, (string, string)>();
            void Add(string kind, string name, int value)
            {
                if (!byName.TryGetValue(kind, out var d)) byName[kind] = d = new Dictionary<string, int>();
                d[name] = value;
                if (kind != "Styleable") byValue.TryAdd(value, (kind, name));
            }
            var rc = HostRuntime.ResourceClass;
            if (rc != null)
                foreach (var nested in rc.GetNestedTypes(BindingFlags.Public | BindingFlags.NonPublic))
                    foreach (var f in nested.GetFields(BindingFlags.Public | BindingFlags.Static))
                        if (f.FieldType == typeof(int)) Add(nested.Name, f.Name, (int)f.GetValue(null));
            foreach (var nested in typeof(Resource).GetNestedTypes())
                foreach (var f in nested.GetFields(BindingFlags.Public | BindingFlags.Static))
                    Add("android:" + nested.Name, AndroidName(f.Name), (int)f.GetValue(null));
            _byValue = byValue;
            _byName = byName;
        }

        static string AndroidName(string pascal) => Regex.Replace(pascal, "(?<=[a-z0-9])([A-Z])", "_$1").ToLowerInvariant();
        static string Norm(string name) => name?.Replace('.', '_').Replace('-', '_');

        static void Warn(string text) { lock (_warned) if (_warned.Add(text)) HostRuntime.WriteLog("W/Resources: " + text); }

        public static string NameOf(string kind, int value)
        {
            lock (_lock) { EnsureNames(); return _byValue.TryGetValue(value, out var e) && e.kind == kind ? e.name : null; }
        }

        public static string NameOfAny(int value)
        {
            lock (_lock) { EnsureNames(); return _byValue.TryGetValue(value, out var e) ? e.name : null; }
        }

        public static int ValueOf(string kind, string name, bool create = true)
        {
            lock (_lock)
            {
                EnsureNames();
                name = Norm(name);
                if (_byName.TryGetValue(kind, out var d) && d.TryGetValue(name, out var v)) return v;
                if (!create || (kind != "Id" && kind != "android:Id")) return 0;
                // An id the designer lacks still gets a number, so lookups by the same name meet.
                if (kind == "Id") Warn("id '" + name + "' is not in Resource.Id; using a generated number");
                v = kind == "Id" ? _nextAppId++ : _nextAndroidId++;
                if (!_byName.TryGetValue(kind, out d)) _byName[kind] = d = new Dictionary<string, int>();
                d[name] = v;
                _byValue[v] = (kind, name);
                return v;
            }
        }

        /// <summary>"@+id/x", "@id/x", "@android:id/x" to an id number (0 for anything else).</summary>
        public static int ResolveId(string reference)
        {
            if (string.IsNullOrEmpty(reference) || reference[0] != '@') return 0;
            var r = reference.TrimStart('@').TrimStart('+');
            if (r.StartsWith("android:id/")) return ValueOf("android:Id", r.Substring(11));
            int slash = r.IndexOf('/');
            return slash < 0 ? 0 : r.Substring(0, slash) == "id" ? ValueOf("Id", r.Substring(slash + 1)) : 0;
        }

        /// <summary>"@layout/x", "@menu/x", "@drawable/x" ... to its designer number.</summary>
        public static int ResolveReference(string reference)
        {
            if (string.IsNullOrEmpty(reference) || reference[0] != '@') return 0;
            var r = reference.TrimStart('@').TrimStart('+');
            int slash = r.IndexOf('/');
            if (slash < 0) return 0;
            var type = r.Substring(0, slash);
            if (type.StartsWith("android:")) return ValueOf("android:" + (_tagKind.TryGetValue(type.Substring(8), out var ak) ? ak : type.Substring(8)), r.Substring(slash + 1));
            return _tagKind.TryGetValue(type, out var kind) ? ValueOf(kind, r.Substring(slash + 1)) : 0;
        }

        /// <summary>
        /// For the id type, an unknown name is given a new number here through ValueOf. Android's
        /// getIdentifier returns 0 for any name it lacks.
        /// </summary>
        public static int Identifier(string name, string type, string package)
        {
            if (package == "android") return ValueOf("android:" + (_tagKind.TryGetValue(type, out var ak) ? ak : type), name);
            return _tagKind.TryGetValue(type, out var kind) ? ValueOf(kind, name) : 0;
        }

        // ---- values/*.xml ----
        static void EnsureValues()
        {
            if (_values != null) return;
            var values = new Dictionary<string, Dictionary<string, XElement>>();
            var dirs = new List<string> { "values" };
            // Only values and, in night mode, values-night are read. The night folder is read
            // second, so its entries replace those of values. Other qualified folders (language,
            // API level, screen size) are ignored, although Android chooses among them by the
            // device configuration.
            if (HostRuntime.NightMode) dirs.Add("values-night");
            foreach (var dir in dirs)
            {
                var path = HostRuntime.ResourcesPath == null ? null : Path.Combine(HostRuntime.ResourcesPath, dir);
                if (path == null || !Directory.Exists(path)) continue;
                foreach (var file in Directory.GetFiles(path, "*.xml"))
                {
                    XDocument doc;
                    try { doc = XDocument.Load(file); } catch (Exception e) { Warn(file + ": " + e.Message); continue; }
                    foreach (var el in doc.Root.Elements())
                    {
                        var tag = el.Name.LocalName == "item" ? (string)el.Attribute("type") : el.Name.LocalName;
                        if (tag == null || !_tagKind.TryGetValue(tag, out var kind)) continue;
                        var name = Norm((string)el.Attribute("name"));
                        if (name == null) continue;
                        if (!values.TryGetValue(kind, out var d)) values[kind] = d = new Dictionary<string, XElement>();
                        d[name] = el;
                    }
                }
            }
            _values = values;
        }

        static XElement Element(string kind, string name)
        {
            lock (_lock) { EnsureValues(); return name != null && _values.TryGetValue(kind, out var d) && d.TryGetValue(Norm(name), out var el) ? el : null; }
        }

        static readonly Dictionary<string, string> _androidStrings = new Dictionary<string, string> { ["ok"] = "OK", ["cancel"] = "Cancel", ["yes"] = "Yes", ["no"] = "No" };

        public static string GetString(int id)
        {
            var name = NameOf("String", id);
            if (name == null) throw new Android.Content.Res.Resources.NotFoundException("String resource ID #0x" + id.ToString("x"));
            return StringByName(name);
        }

        static string StringByName(string name)
        {
            var el = Element("String", name);
            // Android throws Resources.NotFoundException for a string it cannot find. Here, a
            // designer name that has no values entry comes back as the name itself, after a single
            // warning.
            if (el == null) { Warn("string '" + name + "' is not in values/"); return name; }
            return ResolveText(Unescape(el.Value));
        }

        /// <summary>Text as written in XML: "@string/x" is looked up, other text unescaped.</summary>
        public static string ResolveText(string text)
        {
            if (text == null) return null;
            if (text.StartsWith("@string/")) return StringByName(text.Substring(8));
            if (text.StartsWith("@android:string/")) return _androidStrings.TryGetValue(text.Substring(16), out var s) ? s : text.Substring(16);
            if (text.StartsWith("@dimen/") || text.StartsWith("@integer/") || text.StartsWith("@bool/") || text.StartsWith("@color/"))
            {
                var kind = _tagKind[text.Substring(1, text.IndexOf('/') - 1)];
                var el = Element(kind, text.Substring(text.IndexOf('/') + 1));
                return el == null ? text : ResolveText(el.Value.Trim());
            }
            return text;
        }

        static string Unescape(string s)
        {
            s = s.Trim();
            if (s.Length >= 2 && s[0] == '"' && s[^1] == '"') s = s.Substring(1, s.Length - 2);
            return s.Replace("\\'", "'").Replace("\\\"", "\"").Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\@", "@").Replace("\\?", "?");
        }

        public static string[] GetArray(int id)
        {
            var name = NameOf("Array", id);
            var el = Element("Array", name);
            // Android throws Resources.NotFoundException for a missing array; this stub returns an
            // empty array instead.
            if (el == null) { Warn("array '" + (name ?? "#" + id) + "' is not in values/"); return Array.Empty<string>(); }
            return el.Elements("item").Select(i => ResolveText(Unescape(i.Value))).ToArray();
        }

        public static int GetColor(int id)
        {
            var name = NameOf("Color", id);
            var el = Element("Color", name);
            // A missing colour gives 0 (transparent) here, where Android throws
            // Resources.NotFoundException.
            if (el == null) { Warn("color '" + (name ?? "#" + id) + "' is not in values/"); return 0; }
            return ParseColor(el.Value.Trim()) ?? 0;
        }

        public static int? ParseColor(string value, int depth = 0)
        {
            if (string.IsNullOrEmpty(value) || depth > 8) return null;
            if (value.StartsWith("@color/") || value.StartsWith("@android:color/"))
            {
                var name = value.Substring(value.IndexOf('/') + 1);
                // Only white, black and transparent are known among the framework colours; any
                // other framework colour gives null here, though Android defines many more.
                if (value.StartsWith("@android:")) return name switch { "white" => unchecked((int)0xffffffff), "black" => unchecked((int)0xff000000), "transparent" => 0, _ => null };
                return ParseColor(Element("Color", name)?.Value.Trim(), depth + 1);
            }
            if (value[0] != '#') return null;
            var hex = value.Substring(1);
            if (hex.Length == 3 || hex.Length == 4) hex = string.Concat(hex.Select(c => new string(c, 2)));
            if (hex.Length == 6) hex = "ff" + hex;
            return uint.TryParse(hex, System.Globalization.NumberStyles.HexNumber, null, out var argb) ? unchecked((int)argb) : null;
        }

        // ---- themes ----
        static string ThemeItem(string styleName, string attr, int depth = 0)
        {
            if (styleName == null || depth > 16) return null;
            var style = Element("Style", styleName);
            if (style == null) return null;
            foreach (var item in style.Elements("item"))
            {
                var n = (string)item.Attribute("name");
                if (n == attr || n?.EndsWith(":" + attr) == true) return item.Value.Trim();
            }
            var parent = (string)style.Attribute("parent");
            if (parent == null && ((string)style.Attribute("name")).Contains('.'))
                parent = ((string)style.Attribute("name")).Substring(0, ((string)style.Attribute("name")).LastIndexOf('.'));
            return parent == null ? null : ThemeItem(parent.Replace("@style/", ""), attr, depth + 1);
        }

        public static string ThemeValue(int styleId, int attrId)
        {
            var attr = NameOf("Attribute", attrId);
            if (attr == null) return null;
            var value = ThemeItem(NameOf("Style", styleId), attr);
            if (value == null)
            {
                // No theme set or the theme lacks the item: the first style that sets it.
                lock (_lock) { EnsureValues(); if (_values.TryGetValue("Style", out var styles)) foreach (var s in styles.Keys) if ((value = ThemeItem(s, attr)) != null) break; }
            }
            return value;
        }

        public static int? ThemeColor(int styleId, int attrId) => ParseColor(ThemeValue(styleId, attrId));

        // ---- files ----
        public static XDocument LoadXml(string folder, string kind, int id)
        {
            var name = NameOf(kind, id);
            if (name == null) { Warn(kind + " #0x" + id.ToString("x") + " is not in the designer"); return null; }
            var path = HostRuntime.ResourcesPath == null ? null : Path.Combine(HostRuntime.ResourcesPath, folder, name + ".xml");
            lock (_lock)
            {
                if (path != null && _files.TryGetValue(path, out var cached)) return cached;
                if (path == null || !File.Exists(path)) { Warn(folder + "/" + name + ".xml not found under " + (HostRuntime.ResourcesPath ?? "(ResourcesPath not set)")); return null; }
                return _files[path] = XDocument.Load(path);
            }
        }

        public static Stream OpenRaw(int id)
        {
            var name = NameOf("Raw", id);
            var dir = HostRuntime.ResourcesPath == null ? null : Path.Combine(HostRuntime.ResourcesPath, "raw");
            var file = name == null || dir == null || !Directory.Exists(dir) ? null : Directory.GetFiles(dir, name + ".*").FirstOrDefault();
            // A missing raw file gives an empty stream here, where Android's openRawResource
            // throws Resources.NotFoundException.
            if (file == null) { Warn("raw '" + name + "' not found"); return new MemoryStream(); }
            return File.OpenRead(file);
        }

        /// <summary>A stable text id from a seed (FNV-1a), for device ids and tokens.</summary>
        public static string StableId(string seed, int length = 16)
        {
            ulong h = 14695981039346656037UL;
            foreach (var c in seed) { h ^= c; h *= 1099511628211UL; }
            var s = h.ToString("x16");
            while (s.Length < length) { h *= 1099511628211UL; s += h.ToString("x16"); }
            return s.Substring(0, length);
        }
    }
}
