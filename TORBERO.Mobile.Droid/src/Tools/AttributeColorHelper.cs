/*
 * Resolves one color attribute through ObtainStyledAttributes and returns 0 if it does not
 * resolve; the TypedArray is recycled before returning.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;

namespace TORBERO.Mobile.Droid.Tools
{
	public static class AttributeColorHelper
	{
		public static Color GetColor(Context context, int resId)
		{
			var value = new TypedValue();
			var typedArray = context.ObtainStyledAttributes(value.Data, new[] { resId });
			var color = typedArray.GetColor(0, 0);
			typedArray.Recycle();

			return color;
		}
	}
}
