/*
 * Theme choices, where Universal is an alias of Unspecified, both with value 0.
 */
namespace TORBERO.Mobile.Shared.Resources
{
    public enum ThemeType
    {
        Unspecified,
        Dark,
        Light,
        Universal = Unspecified
    }
}
