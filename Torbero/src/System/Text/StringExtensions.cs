/*
 * Null-tolerant string helpers: cutting a trailing @domain, collecting the digits of a string into
 * a number, trimmed case-insensitive equality, bounds-clamped substrings, fixed-length overwrite
 * and join wrappers. The one-argument SubstringSafe and the char form of OverwriteAt hand off to
 * their fuller overloads, and the other helpers stand alone.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace System.Text {
    public static class StringExtensions {
        public static string TrimAtDomain(this System.String value, System.String domain = "") {
            if (string.IsNullOrWhiteSpace(value)) {
                return value;
            }

            var at = value.LastIndexOf("@" + domain, StringComparison.OrdinalIgnoreCase);
            // A match at index 0 leaves nothing before the '@', so it returns the input unchanged,
            // as no match (-1) does. Only a cut result is trimmed.
            if (at >= 1) {
                return value.Substring(0, at).Trim();
            }

            return value;
        }

        public static Int64 DigitsToInt64(this System.String value) {
            if (string.IsNullOrWhiteSpace(value)) {
                return 0;
            }

            // Every digit is kept wherever it appears and everything else is dropped, so "(555)
            // 123-4567" gives 5551234567 and "-12.5" gives 125.
            var digits = new StringBuilder();
            Int64 i;
            foreach (var c in value) {
                if (char.IsDigit(c)) {
                    digits.Append(c);
                }
            }
            // TryParse fails on an empty digit string or on digits that exceed Int64.MaxValue, and
            // both cases return 0.
            if (Int64.TryParse(digits.ToString(), out i)) {
                return i;
            };
            return 0;
        }

        public static bool EqualsIgnoreCaseTrim(this System.String value, System.String other) {
            if (value == null && other == null) {
                return true;
            }
            if (value == null || other == null) {
                return false;
            }
            // Exact ordinal equality short-circuits before any trimming is done.
            if (value == other) {
                return true;
            }
            // Both sides are trimmed and compared without case under the invariant culture, so "
            // Abc " equals "abc".
            return System.String.Equals(value.Trim(), other.Trim(), StringComparison.InvariantCultureIgnoreCase);
        }

        public static System.String SubstringSafe(this System.String value, System.Int32 startIndex) {
            if (string.IsNullOrEmpty(value)) {
                return string.Empty;
            }
            // Passing the whole length always reaches the end, so the result is everything from
            // startIndex onward.
            return value.SubstringSafe(startIndex, value.Length);
        }

        public static System.String SubstringSafe(this System.String value, System.Int32 startIndex, System.Int32 length) {
            if (string.IsNullOrEmpty(value) || length <= 0) {
                return string.Empty;
            }

            // A negative start is clamped to 0, so ("hello", -2, 3) gives "hel" rather than
            // throwing.
            if (startIndex < 0) {
                startIndex = 0;
            }

            if (value.Length >= (startIndex + length)) {
                return value.Substring(startIndex, length);
            } else {
                // If the requested span runs past the end, the tail is returned instead: ("hello",
                // 3, 10) gives "lo", and a start at or beyond the length gives empty.
                if (value.Length <= startIndex) {
                    return string.Empty;
                }
                return value.Substring(startIndex);
            }
        }

        public static System.String OverwriteAt(this System.String s, System.Int32 startIndex, System.Char newValue) {
            return s.OverwriteAt(startIndex, string.Format("{0}", newValue));
        }

        public static System.String OverwriteAt(this System.String s, System.Int32 startIndex, System.String newValue) {
            if (startIndex < 0) {
                throw new System.ArgumentOutOfRangeException(nameof(startIndex), startIndex, "startIndex must greater than or equal to zero.");
            }

            // The replaced span is exactly newValue.Length long, so the result keeps the original
            // length: "abcdef" with (2, "XY") gives "abXYef".
            var endIndex = startIndex + newValue.Length;

            // Text that would run past the end throws instead of extending the string.
            if (endIndex > s.Length) {
                throw new System.ArgumentOutOfRangeException(nameof(startIndex), string.Format("'{0}' will not fit in the original string, starting at index {1}", nameof(newValue), startIndex));
            }

            var before = s.Substring(0, startIndex);
            var after = s.Substring(endIndex);

            return before + newValue + after;
        }

        public static System.String StringJoin(this IEnumerable<System.String> values, System.String seperator) {
            return System.String.Join(seperator, values);
        }

        public static System.String StringJoin<T>(this IEnumerable<T> values, System.String seperator) {
            return System.String.Join(seperator, values);
        }
    }
}
