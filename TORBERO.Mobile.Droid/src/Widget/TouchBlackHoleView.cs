/*
 * A plain view that consumes every touch reaching it while IsTouchDisabled is true, so the views
 * behind it get none; while the flag is false it passes each touch on.
 */
using Android.Content;
using Android.Util;
using Android.Views;

namespace TORBERO.Mobile.Droid.Widget
{
    public class TouchBlackHoleView : View
    {
        public bool IsTouchDisabled { get; set; }

        public TouchBlackHoleView(Context context, IAttributeSet attrs) : base(context, attrs)
	    {
		    Initialize();
	    }

	    public TouchBlackHoleView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
	    {
		    Initialize();
	    }

	    private void Initialize()
	    {
		    IsTouchDisabled = false;
	    }

        public override bool OnTouchEvent(MotionEvent e)
        {
            return IsTouchDisabled;
        }
    }
}
