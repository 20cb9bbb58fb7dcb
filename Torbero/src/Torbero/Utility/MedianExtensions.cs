/*
 * Computes the median of numeric sequences as LINQ-style extension methods, with a plain and a
 * nullable overload for each of int, long, float, double and decimal. Each core overload rejects a
 * null source, sorts a copy of the values into an array, then takes the middle element for an odd
 * count or averages the two middle elements for an even count. The plain overloads throw on an
 * empty sequence, while the nullable overloads drop nulls first and return null when nothing is
 * left. The selector overloads project each element and hand the projected sequence to the core
 * overload for that value type.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace Torbero.Utility
{
    public static class MedianExtensions
    {
        /// <summary>
        /// The result is double for int input, so an even count can give a half value: {4, 1, 3, 2}
        /// sorts to [1, 2, 3, 4], the middle indexes are 4/2-1 = 1 and 4/2 = 2, and the result is
        /// (2 + 3) / 2 = 2.5.
        /// </summary>
        public static Double Median(this IEnumerable<int> source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            // OrderBy sorts into new storage, so the caller's collection keeps its order; the
            // source is enumerated here once, costing O(n log n) time and O(n) extra memory.
            int[] array = source.OrderBy(n => n).ToArray();

            if (array.Length == 0)
            {
                // As with Enumerable.Average, an empty non-nullable sequence has no meaningful
                // result, so the caller gets InvalidOperationException rather than zero.
                throw new InvalidOperationException();
            }

            // For an odd length such as 5, integer division gives index 2, the exact middle. For
            // an even length each operand is cast to double before the addition, so int.MaxValue +
            // int.MaxValue does not wrap around.
            if (array.Length % 2 == 0)
            {
                // count is even, average two middle elements
                return ((double)array[array.Length / 2 - 1] + (double)array[array.Length / 2]) / 2.0d;
            }
            else
            {
                // count is odd, return the middle element
                return (double)array[array.Length / 2];
            }
        }

        /// <summary>
        /// Nulls are ignored rather than counted: {3, null, 1} has median 2, taken over the two
        /// values [1, 3]. Input that is empty or all null yields null instead of throwing, like the
        /// nullable Enumerable.Average overloads.
        /// </summary>
        public static Double? Median(this IEnumerable<int?> source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            // Filtering happens before sorting, so nulls never take part in choosing the middle
            // position.
            int[] array = source.Where(n => n.HasValue).Select(n => (int)n).OrderBy(n => n).ToArray();

            if (array.Length == 0)
            {
                return null;
            }

            if (array.Length % 2 == 0)
            {
                // count is even, average two middle elements
                return ((double)array[array.Length / 2 - 1] + (double)array[array.Length / 2]) / 2.0d;
            }
            else
            {
                // count is odd, return the middle element
                return (double)array[array.Length / 2];
            }
        }

        /// <summary>
        /// Returns double like the int overload; each middle value is converted to double before
        /// averaging, and longs beyond 2^53 in magnitude are rounded by that conversion.
        /// </summary>
        public static Double Median(this IEnumerable<long> source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            long[] array = source.OrderBy(n => n).ToArray();

            if (array.Length == 0)
            {
                throw new InvalidOperationException();
            }

            if (array.Length % 2 == 0)
            {
                // count is even, average two middle elements
                return ((double)array[array.Length / 2 - 1] + (double)array[array.Length / 2]) / 2.0d;
            }
            else
            {
                // count is odd, return the middle element
                return (double)array[array.Length / 2];
            }
        }

        public static Double? Median(this IEnumerable<long?> source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            long[] array = source.Where(n => n.HasValue).Select(n => (long)n).OrderBy(n => n).ToArray();

            if (array.Length == 0)
            {
                return null;
            }

            if (array.Length % 2 == 0)
            {
                // count is even, average two middle elements
                return ((double)array[array.Length / 2 - 1] + (double)array[array.Length / 2]) / 2.0d;
            }
            else
            {
                // count is odd, return the middle element
                return (double)array[array.Length / 2];
            }
        }

        /// <summary>
        /// Stays in float throughout, unlike the integer overloads: the two middle values are added
        /// as floats and divided by 2.0f, so {1f, 2f} gives 1.5f.
        /// </summary>
        public static float Median(this IEnumerable<float> source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            float[] array = source.OrderBy(n => n).ToArray();

            if (array.Length == 0)
            {
                throw new InvalidOperationException();
            }

            if (array.Length % 2 == 0)
            {
                // count is even, average two middle elements
                return (array[array.Length / 2 - 1] + array[array.Length / 2]) / 2.0f;
            }
            else
            {
                // count is odd, return the middle element
                return array[array.Length / 2];
            }
        }

        public static float? Median(this IEnumerable<float?> source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            float[] array = source.Where(n => n.HasValue).Select(n => (float)n).OrderBy(n => n).ToArray();

            if (array.Length == 0)
            {
                return null;
            }

            if (array.Length % 2 == 0)
            {
                // count is even, average two middle elements
                return (array[array.Length / 2 - 1] + array[array.Length / 2]) / 2.0f;
            }
            else
            {
                // count is odd, return the middle element
                return array[array.Length / 2];
            }
        }

        /// <summary>
        /// Sorting uses the default double comparer, which orders NaN before every number, so NaN
        /// entries count as the smallest values when the middle is chosen.
        /// </summary>
        public static Double Median(this IEnumerable<double> source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            double[] array = source.OrderBy(n => n).ToArray();

            if (array.Length == 0)
            {
                throw new InvalidOperationException();
            }

            if (array.Length % 2 == 0)
            {
                // count is even, average two middle elements
                return (array[array.Length / 2 - 1] + array[array.Length / 2]) / 2.0d;
            }
            else
            {
                // count is odd, return the middle element
                return array[array.Length / 2];
            }
        }

        public static Double? Median(this IEnumerable<double?> source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            double[] array = source.Where(n => n.HasValue).Select(n => (double)n).OrderBy(n => n).ToArray();

            if (array.Length == 0)
            {
                return null;
            }

            if (array.Length % 2 == 0)
            {
                // count is even, average two middle elements
                return (array[array.Length / 2 - 1] + array[array.Length / 2]) / 2.0d;
            }
            else
            {
                // count is odd, return the middle element
                return array[array.Length / 2];
            }
        }

        /// <summary>
        /// decimal keeps exact base-10 values, so {0.1m, 0.2m} gives exactly 0.15m with no binary
        /// rounding.
        /// </summary>
        public static decimal Median(this IEnumerable<decimal> source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            decimal[] array = source.OrderBy(n => n).ToArray();

            if (array.Length == 0)
            {
                throw new InvalidOperationException();
            }

            if (array.Length % 2 == 0)
            {
                // count is even, average two middle elements
                return (array[array.Length / 2 - 1] + array[array.Length / 2]) / 2.0m;
            }
            else
            {
                // count is odd, return the middle element
                return array[array.Length / 2];
            }
        }

        public static decimal? Median(this IEnumerable<decimal?> source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            decimal[] array = source.Where(n => n.HasValue).Select(n => (decimal)n).OrderBy(n => n).ToArray();

            if (array.Length == 0)
            {
                return null;
            }

            if (array.Length % 2 == 0)
            {
                // count is even, average two middle elements
                return (array[array.Length / 2 - 1] + array[array.Length / 2]) / 2.0m;
            }
            else
            {
                // count is odd, return the middle element
                return array[array.Length / 2];
            }
        }

        /// <summary>
        /// Overload resolution picks the core method by the selector's return type, so an int
        /// selector lands in the int overload and returns a double. The selector runs lazily while
        /// the core method enumerates, and Enumerable.Select rejects a null source or selector with
        /// ArgumentNullException before that method is reached.
        /// </summary>
        public static Double Median<TSource>(this IEnumerable<TSource> source, Func<TSource, int> selector)
        {
            return Median(source.Select(selector));
        }

        /// <summary>
        /// Elements whose projection is null are skipped, and the result is null if every
        /// projection is null.
        /// </summary>
        public static Double? Median<TSource>(this IEnumerable<TSource> source, Func<TSource, int?> selector)
        {
            return Median(source.Select(selector));
        }

        public static Double Median<TSource>(this IEnumerable<TSource> source, Func<TSource, long> selector)
        {
            return Median(source.Select(selector));
        }

        public static Double? Median<TSource>(this IEnumerable<TSource> source, Func<TSource, long?> selector)
        {
            return Median(source.Select(selector));
        }

        public static float Median<TSource>(this IEnumerable<TSource> source, Func<TSource, float> selector)
        {
            return Median(source.Select(selector));
        }

        public static float? Median<TSource>(this IEnumerable<TSource> source, Func<TSource, float?> selector)
        {
            return Median(source.Select(selector));
        }

        public static Double Median<TSource>(this IEnumerable<TSource> source, Func<TSource, double> selector)
        {
            return Median(source.Select(selector));
        }

        public static Double? Median<TSource>(this IEnumerable<TSource> source, Func<TSource, double?> selector)
        {
            return Median(source.Select(selector));
        }
        public static decimal Median<TSource>(this IEnumerable<TSource> source, Func<TSource, decimal> selector)
        {
            return Median(source.Select(selector));
        }

        public static decimal? Median<TSource>(this IEnumerable<TSource> source, Func<TSource, decimal?> selector)
        {
            return Median(source.Select(selector));
        }
    }
}
