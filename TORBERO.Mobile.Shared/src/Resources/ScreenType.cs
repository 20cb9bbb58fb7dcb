/*
 * Screens the app can show; Default is 0, and StartupSetupController stores one of these as the
 * start screen.
 */
namespace TORBERO.Mobile.Shared.Resources
{
    public enum ScreenType
    {
        Default,
        FirstRun,
        Intro,
        Agent,
        Map,
        Peek,
        AgentPeek,
        SortPeek,
        Search,
        List,
        Detail,
        PropertyTrackerLogin,
        Setting,
        StartupSetup,
        Style,
        Notification,
        Test
    }
}
