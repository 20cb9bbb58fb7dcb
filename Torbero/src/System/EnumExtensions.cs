/*
 * Extension methods treat enum values as bit flags by boxing each value to object and unboxing it
 * as int, then combining members with OR, clearing them with AND-NOT, and listing set members
 * through HasFlag. GetFlagNames is built on GetFlags, so it also skips zero-valued members.
 */
using System;
using System.Linq;

namespace System {
    public static class EnumExtensions {
        /// <summary>
        /// The receiver is ignored: the result ORs every declared member into default(T). For
        /// example, members 1, 2 and 4 give 7.
        /// </summary>
        public static T AllFlags<T>(this T value) where T : Enum {
            return Enum.GetValues(typeof(T))
                .Cast<T>()
                .Aggregate(default(T), (e1, e2) => (T)(object)((int)(object)e1 | (int)(object)e2));
        }

        public static T SetFlag<T>(this T source, T flagToSet) where T : Enum {
            // Unboxes as int, so this only works for int-based enums.
            return (T)(object)((int)(object)source | (int)(object)flagToSet);
        }

        public static T ClearFlag<T>(this T source, T flagToClear) where T : Enum {
            // The bits of flagToClear are masked out. For example, 7 with 2 cleared is 7 & ~2,
            // which is 5.
            return (T)(object)((int)(object)source & ~(int)(object)flagToClear);
        }

        public static System.Collections.Generic.IEnumerable<T> GetFlags<T>(this T value) where T : Enum {
            // A zero-valued member is skipped, because HasFlag(0) is always true.
            return Enum.GetValues(typeof(T)).Cast<T>().Where(f => !f.Equals(default(T)) && value.HasFlag(f));
        }

        public static System.Collections.Generic.IEnumerable<string> GetFlagNames<T>(this T value) where T : Enum {
            return GetFlags(value).Select(f => Enum.GetName(typeof(T), f));
        }
    }
}
