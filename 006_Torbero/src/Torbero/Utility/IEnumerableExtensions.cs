using System;
using System.Collections.Generic;
using System.Linq;

namespace Torbero.Utility {
    public static class IEnumerableExtensions {
        public static IEnumerable<IEnumerable<TSource>> Partition<TSource>(this IEnumerable<TSource> source, Int32 partitionSize) {
            var i = 0;
            // The shared counter is captured, so each fresh enumeration keeps counting from where
            // the last stopped and groups shift; partitionSize 0 throws DivideByZeroException.
            return from x in source group x by i++ / partitionSize;
        }

        public static IEnumerable<TSource> Append<TSource>(this IEnumerable<TSource> source, TSource element) {
            if (source == null) {
                throw new ArgumentNullException(nameof(source));
            }

            return source.Concat(new[] { element });
        }

        public static String[] SplitAndTrim(this String source, params char[] separator) {
            // Empty and whitespace-only pieces are dropped before trimming the rest.
            return source.Split(separator).Where(s => !String.IsNullOrWhiteSpace(s)).Select(w => w.Trim()).ToArray();
        }

        public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source,
            Func<TSource, TKey> keySelector) {
            var knownKeys = new HashSet<TKey>();
            // HashSet.Add returns false for a repeated key, so only the first element per key is
            // kept; the set lives across enumerations, so a second pass yields nothing.
            return source.Where(element => knownKeys.Add(keySelector(element)));
        }
    }
}
