/*
 * Supplies the app's brand blue, RGB(2, 180, 222), as a new Color.
 */
using Android.Graphics;

namespace PrideFen.Droid
{
    public static class ColorExtensions
    {
        public static Color PrideFenBlue => new Color(2, 180, 222);
    }
}
