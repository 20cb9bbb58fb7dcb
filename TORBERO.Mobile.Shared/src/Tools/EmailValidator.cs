using System.Text.RegularExpressions;

namespace TORBERO.Mobile.Shared.Tools;

/// <summary>
/// Quick local syntax check of an e-mail address, run while the user types; the server-side check
/// is IContactController.TorberoValidateEmail.
/// </summary>
public static class EmailValidator
{
    private static readonly Regex Pattern = new Regex(@"^[^@\s]+@[^@\s.]+(\.[^@\s.]+)+$", RegexOptions.Compiled);

    public static bool IsEmailAddress(string email)
    {
        return !string.IsNullOrWhiteSpace(email) && Pattern.IsMatch(email.Trim());
    }
}
