/*
 * A ViewPager whose touch interception catches an IllegalArgumentException thrown by the base
 * class. The trace is printed and false is returned, so the pager does not take over that gesture
 * and it goes on to the child views.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using AndroidX.ViewPager.Widget;
using Java.Lang;

namespace TORBERO.Mobile.Droid.Widget
{
    public class HackyViewPager : ViewPager
    {
        public HackyViewPager(Context context) : base(context)
        {
        }

        public HackyViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            try
            {
                return base.OnInterceptTouchEvent(ev);
            }
            catch (IllegalArgumentException e)
            {
                e.PrintStackTrace();
                return false;
            }
        }
    }
}
