using Xamarin.Forms;

namespace PrideFen.Core.Models.Configurations
{
    /// <summary>
    /// Packs a colour into the 32-bit ARGB integer the signature pad takes.
    /// </summary>
    public static class ColorExtensions
    {
        public static int ToInt(this Color pColor)
        {
            int a = (int)(pColor.A * 255);
            int r = (int)(pColor.R * 255);
            int g = (int)(pColor.G * 255);
            int b = (int)(pColor.B * 255);
            return (a << 24) | (r << 16) | (g << 8) | b;
        }
    }
}
