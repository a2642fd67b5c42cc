/*
 * Fragment helpers that hide the soft keyboard and read the window size. The size is measured once
 * from the host activity's default display and kept in a static field. Every later WindowWidth or
 * WindowHeight call, from any fragment, returns that first measurement.
 */
using Android.Graphics;
using Android.Support.V4.App;


namespace PrideFen.Droid
{
    public static class FragmentExtensions
    {
        static Point WindowSize;

        /// <summary>
        /// Does nothing when no view has focus. Otherwise it clears focus from an EditText and asks
        /// the input method manager to hide the keyboard for that view's window token.
        /// </summary>
        public static void HideKeyboard(this Fragment fragment)
        {
            var view = fragment.Activity.CurrentFocus;

            if (view != null)
            {
                (view as Android.Widget.EditText)?.ClearFocus();

                using (var inputManager = fragment.Activity.GetSystemService(Android.Content.Context.InputMethodService) as Android.Views.InputMethods.InputMethodManager)
                {
                    inputManager?.HideSoftInputFromWindow(view.WindowToken, Android.Views.InputMethods.HideSoftInputFlags.None);
                }
            }
        }

        public static int WindowWidth(this Fragment frag)
        {
            if (WindowSize == null)
                InitWindowSize(frag);
            return WindowSize.X;
        }

        public static int WindowHeight(this Fragment frag)
        {
            if (WindowSize == null)
                InitWindowSize(frag);
            return WindowSize.Y;
        }

        static void InitWindowSize(Fragment frag)
        {
            var display = frag.Activity.WindowManager.DefaultDisplay;
            WindowSize = new Point();
            display.GetSize(WindowSize);
        }
    }
}
