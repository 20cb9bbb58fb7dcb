/*
 * Converts between Unix epoch seconds and DateTime or DateTimeOffset values, measured from
 * midnight on the first day of 1970 at zero offset.
 */
using System;

namespace Torbero.Utility {
    public static class DateTimeExtensions {
        private static readonly DateTimeOffset _epoch = new DateTimeOffset(1970, 1, 1, 0, 0, 0, TimeSpan.FromSeconds(0));

        public static DateTimeOffset SecondsSinceEpochToDateTimeOffset(this long seconds) {
            return _epoch.AddSeconds(seconds);
        }

        public static DateTime SecondsSinceEpochToDateTime(this long seconds) {
            var dto = _epoch.AddSeconds(seconds);
            // The DateTime property drops the offset, so the result is UTC wall time with Kind
            // Unspecified.
            return dto.DateTime;
        }

        public static long ToSecondsSinceEpoch(this DateTimeOffset value) {
            return value.ToUnixTimeSeconds();
        }

        public static long ToSecondsSinceEpoch(this DateTime value) {
            // The DateTime is subtracted as is, with no conversion by Kind, so a local time is
            // read as if it were UTC.
            var ts = value.Subtract(_epoch.DateTime);
            // Convert.ToInt64 rounds fractional seconds to the nearest whole second, with ties
            // going to even.
            return Convert.ToInt64(ts.TotalSeconds);
        }
    }
}
