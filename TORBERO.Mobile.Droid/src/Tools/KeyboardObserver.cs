using System;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Java.Lang;

namespace TORBERO.Mobile.Droid.Tools
{
		/// <summary>
		/// Registered as a global layout listener; the visible flag is only updated on layout
		/// passes.
		/// </summary>
		public class KeyboardObserver : Java.Lang.Object, ViewTreeObserver.IOnGlobalLayoutListener
		{
			private const string Tag = "KeyboardObserver";
			private readonly View _view;

		public bool IsKeyboardVisible { get; private set; }

		public KeyboardObserver(View view)
		{
			_view = view;
			IsKeyboardVisible = false;
		}

		public void OnGlobalLayout()
		{
			Rect r = new Rect();
			_view.GetWindowVisibleDisplayFrame(r);
			int screenHeight =  _view.RootView.Height;

			// r.bottom is the position above soft keypad or device button.
			// if keypad is shown, the r.bottom is smaller than that before.
			int keypadHeight = screenHeight - r.Bottom;

			Log.Debug(Tag, "keypadHeight = " + keypadHeight);

			// Over 15% of root height counts as a keyboard, smaller gaps as navigation bars; e.g.
			// root 2000 px, bottom 1200 gives 800 > 300, so open.
			if (keypadHeight > screenHeight * 0.15)
			{
				// keyboard is opened
				IsKeyboardVisible = true;
			}
			else
			{
				IsKeyboardVisible = false;
			}   
		}
	}
}
