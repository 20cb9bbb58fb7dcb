/*
 * Parses and converts values of enum T from names or integers. T is checked at run time because
 * the constraint only asks for a struct that implements IConvertible. TryParse sends canonical
 * integer text to TryToEnum and otherwise matches member names. Parse and ToEnum wrap the Try
 * forms with a fallback default, and GetValues supplies the member list that each lookup scans.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Torbero.Utility {
    public static class GenericEnum<T> where T : struct, IConvertible {
        public static bool TryParse(System.String value, out T? parsed) {
            parsed = null;

            if (string.IsNullOrWhiteSpace(value)) {
                return false;
            }

            value = value.Trim();

            // The round-trip check sends only canonical integer text such as "2" down the numeric
            // path. Text like "02" or "+2" falls through to name matching instead.
            if (int.TryParse(value, out var i) && string.Equals(i.ToString(), value)) {
                return TryToEnum(i, out parsed);
            }

            // Member names are compared ignoring case, so "red" matches a member Red.
            var trySet = GetValues()
                .Where(v => string.Equals(v.ToString(CultureInfo.InvariantCulture), value, StringComparison.OrdinalIgnoreCase))
                .ToList();

            if (trySet.Any() == false) {
                return false;
            }

            // When names differ only in case, the first member in GetValues order wins.
            parsed = trySet.First();

            return true;
        }

        public static T Parse(System.String value, T def) {
            if (TryParse(value, out var parsed)) {
                return parsed.Value;
            }

            return def;
        }

        public static IEnumerable<T> Parse(IEnumerable<string> value, T def) {
            if (value == null) {
                return new T[0];
            }
            var result = new List<T>();
            // Each entry that cannot be parsed becomes def, so the output count equals the input
            // count.
            foreach (var i in value) {
                result.Add(Parse(i, def));
            }
            return result;
        }

        public static bool TryToEnum(int value, out T? to) {
            to = null;
            foreach (var e in GetValues()) {
                // Aliased members share a value, so the first one found is returned. Values that
                // don't fit in an int make Convert.ToInt32 throw.
                if (Convert.ToInt32(e) == value) {
                    to = e;
                    return true;
                }
            }
            return false;
        }

        public static T ToEnum(int value, T def) {
            if (TryToEnum(value, out var to)) {
                return to.Value;
            }
            return def;
        }

        public static IEnumerable<int> GetIntegers() {
            return GetValues().Select(e => Convert.ToInt32(e));
        }

        public static IEnumerable<T> GetValues() {
            var genericType = typeof(T);
            if (genericType.IsEnum == false) {
                throw new ArgumentException("expecting enum");
            }
            return System.Enum.GetValues(genericType).Cast<T>();
        }

        public static bool IsAll(IEnumerable<T> values) {
            if (values == null) {
                return false;
            }

            if (typeof(T).IsEnum == false) {
                throw new ArgumentException("expecting enum");
            }

            // True only when the counts match and every member appears. For members {A,B,C},
            // [A,B,C] passes, but [A,A,B] has count 3 with only 2 in the intersection and fails.
            var list = values.ToList();
            var allList = GetValues().ToList();
            if (allList.Count() != list.Count()) {
                return false;
            }

            var intersect = allList.Intersect(list);
            if (allList.Count() == intersect.Count()) {
                return true;
            }
            return false;
        }
    }
}
