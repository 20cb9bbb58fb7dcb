/*
 * Formats whole dollar amounts as short strings with a K, M or B suffix, using invariant culture
 * so the decimal separator is always a period.
 */
using System.Globalization;

namespace TORBERO.Mobile.Shared.Tools;

public static class CurrencyFormatter
{
    public static string ToKMB(this int num)
    {
        if (num > 999999999 || num < -999999999)
        {
            return "$" + num.ToString("0,,,.###B", CultureInfo.InvariantCulture);
        }
        if (num > 999999 || num < -999999)
        {
            // Each comma before the point in the format divides by 1,000. For example, 2,345,678
            // becomes 2.345678, rounds to 2.35 and gives $2.35M, while 1500 in the K branch gives
            // $1.5K.
            return "$" + num.ToString("0,,.##M", CultureInfo.InvariantCulture);
        }
        if (num > 999 || num < -999)
        {
            return "$" + num.ToString("0,.#K", CultureInfo.InvariantCulture);
        }
        // Values from -999 to 999 print in full, and the minus sign follows the dollar sign, so
        // -42 gives $-42.
        return "$" + num.ToString(CultureInfo.InvariantCulture);
    }
}
