/*
 * Sequence and string helpers built on LINQ. They split a sequence into fixed-size chunks, append
 * one element, split a string with blank pieces removed, and keep one element per key.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Torbero.Utility {
    public static class IEnumerableExtensions {
        /// <summary>
        /// Each element is keyed by its index divided by the size. For example, five items with
        /// size 2 get keys 0, 0, 1, 1 and 2, giving chunks of 2, 2 and 1.
        /// </summary>
        public static IEnumerable<IEnumerable<TSource>> Partition<TSource>(this IEnumerable<TSource> source, Int32 partitionSize) {
            // partitionSize 0 throws DivideByZeroException.
            return from p in source.Select((x, i) => (x, i)) group p.x by p.i / partitionSize;
        }

        public static IEnumerable<TSource> Append<TSource>(this IEnumerable<TSource> source, TSource element) {
            // This check runs as soon as Append is called, because the method is not an iterator.
            if (source == null) {
                throw new ArgumentNullException(nameof(source));
            }

            return source.Concat(new[] { element });
        }

        /// <summary>
        /// For example, "a, ,b " split on ',' gives "a" and "b".
        /// </summary>
        public static String[] SplitAndTrim(this String source, params char[] separator) {
            // Empty and whitespace-only pieces are dropped before trimming the rest.
            return source.Split(separator).Where(s => !String.IsNullOrWhiteSpace(s)).Select(w => w.Trim()).ToArray();
        }

        /// <summary>
        /// Groups come out in the order their keys first appear, and the whole source is read when
        /// enumeration starts.
        /// </summary>
        public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source,
            Func<TSource, TKey> keySelector) {
            // Only the first element per key is kept.
            return source.GroupBy(keySelector).Select(g => g.First());
        }
    }
}
