using Android.App;
using Android.Content;

namespace Plugin.CurrentActivity
{
    /// <summary>
    /// The plug-in's entry point: Current gives the app's context to code that has no activity at
    /// hand.
    /// </summary>
    public class CrossCurrentActivity
    {
        public static CrossCurrentActivity Current { get; } = new CrossCurrentActivity();

        /// <summary>
        /// The application context, which outlives any one activity.
        /// </summary>
        public Context AppContext => Application.Context;
    }
}
