using System.Text.RegularExpressions;

namespace TORBERO.Mobile.Shared.Tools;

/// <summary>
/// Quick local check of a North American phone number: ten digits, optionally after +1 or 1, with
/// spaces, dots, dashes or parentheses between the groups, e.g. "(425) 555-0100".
/// </summary>
public static class PhoneNumberValidator
{
    private static readonly Regex Pattern = new Regex(@"^(\+?1[\s.-]?)?(\(\d{3}\)|\d{3})[\s.-]?\d{3}[\s.-]?\d{4}$", RegexOptions.Compiled);

    public static bool IsPhoneNbr(string phone)
    {
        return !string.IsNullOrWhiteSpace(phone) && Pattern.IsMatch(phone.Trim());
    }
}
