/*
 * Returns the device locale as a hyphenated tag, or "pt-PT" when no locale is set.
 */
using Android.App;

namespace PrideFen.Droid.Helpers
{
    public static class LocaleHelper
    {
        public static string GetSystemLocale()
        {
            var locale = Application.Context.Resources.Configuration.Locale;
            var lang = "pt-PT";

            if (locale != null)
                lang = locale.ToString().Replace("_", "-");

            return lang;
        }

    }
}
