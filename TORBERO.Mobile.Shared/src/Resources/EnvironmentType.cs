/*
 * Environment choices in which Production, LIVE and Staging share Prod's value 1 and Android
 * shares Default's 0, so comparisons can't tell them apart.
 */
namespace TORBERO.Mobile.Shared.Resources
{
    public enum EnvironmentType
    {
        Default,
        Prod,
        Qa,
        Dev,
        Test,
        Other,
        Production = Prod,
        LIVE = Prod,
        Staging = Prod,
        Android = Default,
    }
}
