/*
 * Removes up to count items from the queue's front at once and returns them in dequeue order; a
 * null queue or a count at most zero gives an empty result.
 */
using System.Collections.Generic;

namespace Torbero.Utility
{
    public static class QueueExtension
    {
        public static IEnumerable<T> Dequeue<T>(this Queue<T> value, int count)
        {
            if (value == null)
            {
                return new T[] {};
            }

            var result = new List<T>();
            while (count > 0 && value.Count > 0)
            {
                count --;
                result.Add(value.Dequeue());
            }

            return result;
        }
    }
}
