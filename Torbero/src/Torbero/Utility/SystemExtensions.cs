/*
 * Groups independent extension helpers for URIs, Guids, strings, enums and types; they share no
 * state. Several of them return null, false, true or an empty string for null or blank input
 * instead of throwing, while ToMd5, EnumDescription and ToQualifiedString expect a non-null value.
 * The only calls between them are the nullable Guid check delegating to the non-nullable one and
 * ToQualifiedString recursing into generic arguments.
 */
#nullable enable
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace Torbero.Utility
{
    public static class SystemExtensions
    {
        /// <summary>
        /// Reads the raw query text: splits it on '&amp;' and then on '=', drops the '?' that
        /// Uri.Query starts with from the key, matches the name ignoring case and returns the first
        /// hit without percent-decoding. For a query of ?a=1&amp;B=x%20y and name "b" the result is
        /// "x%20y"; a pair with no '=' is skipped, and a name that is not found gives null.
        /// </summary>
        public static string? ToParameterValue(this Uri? value, string name)
        {
            if (value == null)
            {
                return null;
            }

            if (string.IsNullOrWhiteSpace(name))
            {
                return null;
            }

            if (string.IsNullOrEmpty(value.Query))
            {
                return null;
            }

            var parameters = value.Query.Split('&').ToList();
            foreach (var parameter in parameters)
            {
                var parts = parameter.Split('=');
                if (parts.Count() < 2)
                {
                    continue;
                }

                var key = parts[0];
                var val = parts[1];

                if (key.StartsWith("?"))
                {
                    key = key.Replace("?", string.Empty);
                }

                if (string.Equals(name, key, StringComparison.OrdinalIgnoreCase))
                {
                    return val;
                }
            }

            return null;
        }

        /// <summary>
        /// Blank input returns null before parsing; otherwise Uri.TryCreate decides, and text it
        /// rejects for the given kind also gives null rather than an exception. The default
        /// RelativeOrAbsolute accepts relative paths such as "/a/b".
        /// </summary>
        public static Uri? ToUri(this string? value, UriKind kind = UriKind.RelativeOrAbsolute)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return null;
            }

            return Uri.TryCreate(value, kind, out var result)
                ? result
                : null;
        }

        /// <summary>
        /// Appends nocache=&lt;current local tick count&gt; so each call produces a different URI.
        /// An existing query gets '&amp;' first, so ?a=1 becomes ?a=1&amp;nocache=..., while an
        /// empty query gets only the nocache pair.
        /// </summary>
        public static Uri? ToNoCache(this Uri? value)
        {
            if (value == null)
            {
                return null;
            }

            var builder = new UriBuilder(value);
            if (builder.Query.Length > 0)
            {
                builder.Query += "&";
            }

            builder.Query += $"nocache={DateTime.Now.Ticks}";
            // Every '?' is stripped from the query text, including the leading one the Query
            // getter returns, so the builder, which supplies its own leading '?' on assignment,
            // ends up with exactly one.
            builder.Query = builder.Query.Replace("?", string.Empty);
            return builder.Uri;
        }

        /// <summary>
        /// A null Guid? counts as empty, the same as Guid.Empty.
        /// </summary>
        public static bool IsEmpty(this Guid? value)
        {
            if (value == null)
            {
                return true;
            }

            return value.Value.IsEmpty();
        }

        public static bool IsEmpty(this Guid value)
        {
            if (value == Guid.Empty)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Encodes the string as ASCII, so each non-ASCII character is hashed as '?', and returns
        /// the 16-byte digest as 32 lowercase hex digits.
        /// </summary>
        public static string ToMd5(this string value)
        {
            var result = MD5.Create().ComputeHash(Encoding.ASCII.GetBytes(value));
            var stringBuilder = new StringBuilder(result.Length);
            foreach (var hex in result)
            {
                stringBuilder.Append(hex.ToString("X2"));
            }

            return stringBuilder.ToString().ToLower();
        }

        public static string ToInitials(this string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                return string.Empty;
            }

            // remove all punctuation, symbols, separators, control characters and numbers
            var result = Regex.Replace(name, @"[\p{P}\p{S}\p{C}\p{N}]+", "");

            // normalize whitespaces
            result = Regex.Replace(result, @"\p{Z}+", " ");

            // remove Junior, Senior and Roman numerals
            result = Regex.Replace(result.Trim(), @"\s+(?:[JS]R|I{1,3}|I[VX]|VI{0,3})$", "", RegexOptions.IgnoreCase);

            // transform every sequence of chars belonging to the class L and preceded by the beginning of the string,
            // an L or an hyphen into upper case (for performance consideration I ignore the difference between uppercase and titlecase)
            result = Regex.Replace(result, @"^(\p{L})[^\s]*(?:\s+(?:\p{L}+\s+(?=\p{L}))*(?:(\p{L})\p{L}*)?)?$", "$1$2").Trim();

            // we only need two initials
            if (result.Length > 2)
            {
                // A successful match already yields at most two letters, so this trims only text
                // that came through unmatched.
                result = result.Substring(0, 2);
            }

            return result.ToUpperInvariant();
        }

        /// <summary>
        /// Reads [Description] from the enum field named by value.ToString(); a value with no such
        /// field, such as an undefined number or a flags combination printed as "A, B", gets a null
        /// field and falls back to ToString().
        /// </summary>
        public static string EnumDescription(this Enum value)
        {
            var fi = value.GetType().GetField(value.ToString());
            var attributes = (DescriptionAttribute[]?)fi?.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes != null && attributes.Length > 0)
            {
                return attributes[0].Description;
            }

            return value.ToString();
        }

        /// <summary>
        /// Gives "Namespace.Type, Assembly" without the version, culture and key token. A constructed
        /// generic type has each of its type arguments given the same way.
        /// </summary>
        public static string ToQualifiedString(this Type type)
        {
            // A constructed generic is rebuilt from its open definition's FullName plus each
            // argument in double brackets, as in System.Collections.Generic.List`1[[System.Int32,
            // <assembly>]], <assembly>, recursing for nested generics.
            if (type.IsGenericType && !type.IsGenericTypeDefinition)
            {
                var arguments = string.Join(",", type.GetGenericArguments().Select(a => $"[{a.ToQualifiedString()}]"));
                return $"{type.GetGenericTypeDefinition().FullName}[{arguments}], {type.Assembly.GetName().Name}";
            }

            // Other types take the first two comma-separated pieces of AssemblyQualifiedName, the
            // full name and the assembly name; a null AssemblyQualifiedName, as for a generic type
            // parameter, gives an empty string.
            var parts = type.AssemblyQualifiedName?.Split(',');
            if (parts == null || !parts.Any())
            {
                return string.Empty;
            }

            return $"{parts[0]}, {parts[1]}";
        }

        /// <summary>
        /// True for Nullable&lt;T&gt; types such as typeof(int?); false for null and for reference
        /// types.
        /// </summary>
        public static bool IsNullable(this Type? value)
        {
            if (value == null)
            {
                return false;
            }

            return value.IsGenericType && value.GetGenericTypeDefinition() == typeof(Nullable<>);
        }
    }
}
