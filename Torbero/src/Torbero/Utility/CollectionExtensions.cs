using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Torbero.Utility {
    public static class CollectionExtensions {
        public static IList<T> ToListEmptyForNull<T>(this IEnumerable<T> value) {
            if (value == null) {
                return new List<T>();
            }
            return value.ToList();
        }

        public static string FirstValue(this IEnumerable<System.Collections.Generic.KeyValuePair<string, IEnumerable<string>>> value, string key, System.StringComparison comparisonType = System.StringComparison.OrdinalIgnoreCase) {
            if (value == null) {
                return default;
            }

            // Takes the first matching key, then the first of its values; no key or an empty value
            // list gives null.
            return value
                .Where(v => string.Equals(v.Key, key, comparisonType))
                .Select(v => v.Value)
                .FirstOrDefault()
                .ToFirst();
        }

        public static string FirstValue(this IEnumerable<System.Collections.Generic.KeyValuePair<string, string[]>> value, string key, System.StringComparison comparisonType = System.StringComparison.OrdinalIgnoreCase) {
            if (value == null) {
                return default;
            }

            return value
                .Where(v => string.Equals(v.Key, key, comparisonType))
                .Select(v => v.Value)
                .FirstOrDefault()
                .ToFirst();
        }

        /// <summary>
        /// Guards against FirstOrDefault on the outer query returning a null value list.
        /// </summary>
        private static string ToFirst(this IEnumerable<string> values) {
            if (values == null) {
                return default(string);
            }

            return values.FirstOrDefault();
        }

        public static string ToCommaSeparatedValues(this IEnumerable value) {
            if (value == null) {
                return string.Empty;
            }

            var sb = new StringBuilder();
            foreach (var i in value) {
                if (sb.Length > 0) {
                    sb.Append(',');
                }
                // Items are written with their ToString; null items add nothing but still get a
                // separating comma.
                sb.Append(i);
            }
            return sb.ToString();
        }

        public static bool HasValue(this IEnumerable value) {
            if (value == null) {
                return false;
            }
            return !value.IsNullOrEmpty();
        }

        public static bool IsNullOrEmpty(this IEnumerable value) {
            if (value == null) {
                return true;
            }
            // Only the first element is pulled, so a lazy sequence is not fully enumerated; the
            // enumerator is not disposed.
            return !value.GetEnumerator().MoveNext();
        }

        public static bool IsNullOrEmpty<T>(this IEnumerable<T> value) {
            if (value == null) {
                return true;
            }
            return !value.GetEnumerator().MoveNext();
        }

        /// <summary>
        /// Always builds a new list; either side may be null and is then treated as empty.
        /// </summary>
        public static IEnumerable<T> AddRangeTo<T>(this IEnumerable<T> value, IEnumerable<T> range, bool distinct = false) {
            var addTo = new List<T>();
            if (value is not null) {
                addTo.AddRange(value);
            }

            if (range is not null) {
                addTo.AddRange(range);
            }

            if (distinct == false) {
                return addTo;
            }
            // With distinct set, duplicates already in value are removed too, not only those from
            // range.
            return addTo.Distinct();
        }

        /// <summary>
        /// Creates a new IEnumerable<T> of T after insertion of a single T.
        /// </summary>
        /// <typeparam name="T">The 'T' type.</typeparam>
        /// <param name="value">The IEnumerable<T> Without item.</param>
        /// <param name="item">A T to add.</param>
        /// <param name="distinct">If True, will not add duplicate.</param>
        /// <returns>A new IEnumerable<T> of T that contains both values and the one item of T to add to a list.</returns>
        /// <exception cref="ArgumentNullException"></exception>
        public static IEnumerable<T> AddTo<T>(this IEnumerable<T> value, T item, bool distinct = false) {
            if (value == null) {
                throw new ArgumentNullException(nameof(value));
            }
            if (item == null) {
                throw new ArgumentNullException(nameof(item));
            }
            // Copies into a new list so the caller's sequence is left untouched.
            var addTo = value.ToList();
            // Contains uses the type's default equality.
            if (distinct && addTo.Contains(item)) {
                return addTo;
            }
            addTo.Add(item);
            return addTo;
        }

        public static IEnumerable<T> AddRangeTo<T>(this ICollection<T> value, ICollection<T> range, bool distinct = false) {
            var addTo = new List<T>();
            if (value is not null) {
                addTo.AddRange(value);
            }

            if (range is not null) {
                addTo.AddRange(range);
            }

            if (distinct == false) {
                return addTo;
            }
            return addTo.Distinct();
        }

        /// <summary>
        /// Creates a new ICollection<T> of T after insertion of a single T.
        /// </summary>
        /// <typeparam name="T">The 'T' type.</typeparam>
        /// <param name="value">The ICollection<T> Without item.</param>
        /// <param name="item">A T to add.</param>
        /// <param name="distinct">If True, will not add duplicate.</param>
        /// <returns>A new ICollection<T> of T that contains both values and the one item of T to add to a list.</returns>
        /// <exception cref="ArgumentNullException"></exception>
        public static IEnumerable<T> AddTo<T>(this ICollection<T> value, T item, bool distinct = false) {
            if (value == null) {
                throw new ArgumentNullException(nameof(value));
            }
            if (item == null) {
                throw new ArgumentNullException(nameof(item));
            }

            var addTo = value.ToList();
            if (distinct && addTo.Contains(item)) {
                return addTo;
            }

            addTo.Add(item);
            return addTo;
        }

        /// <param name="k">The key of the element to add.</param>
        /// <param name="v">The value of the element to add. The value can be null.</param>
        public static IDictionary<TK, TV> AddTo<TK, TV>(this IDictionary<TK, TV> value, TK k, TV v) {
            if (value == null) {
                throw new ArgumentNullException(nameof(value));
            }
            if (k == null) {
                throw new ArgumentNullException(nameof(k));
            }
            // Rejects null values even though the parameter note says null is allowed.
            if (v == null) {
                throw new ArgumentNullException(nameof(v));
            }

            // IDictionary.Add throws ArgumentException for a key that is already present.
            value.Add(k, v);

            return value;
        }

        public static IEnumerable<T> RemoveTo<T>(this IEnumerable<T> value, T item) {
            if (value == null) {
                throw new ArgumentNullException(nameof(value));
            }
            if (item == null) {
                throw new ArgumentNullException(nameof(item));
            }
            var removeFrom = value.ToList();
            // Only the first equal occurrence is removed.
            removeFrom.Remove(item);
            return removeFrom;
        }

        public static IEnumerable<T> RemoveRangeTo<T>(this IEnumerable<T> value, IEnumerable<T> range, bool distinct = false) {
            var result = new List<T>();
            if (value == null) {
                return result;
            }

            // With no range, the original sequence is returned as is, not a copy.
            if (range == null) {
                return value;
            }

            // range.Contains is evaluated per element, so a lazy range is enumerated once for each
            // value.
            result.AddRange(value.Where(v => !range.Contains(v)));
            if (distinct == false) {
                return result;
            }
            return result.Distinct();
        }
    }
}
