// Stand-in for Android's Android.Preferences.PreferenceManager (Mono.Android): the default preferences file,
// "<package>_preferences" under DataDir/shared_prefs.
using Android.App;
using Android.Content;

namespace Android.Preferences
{
    public class PreferenceManager : Java.Lang.Object
    {
        PreferenceManager() { }
        public static string DefaultSharedPreferencesName(Context context) => (context?.PackageName ?? ActivityThread.PackageName) + "_preferences";
        public static ISharedPreferences GetDefaultSharedPreferences(Context context)
            => SharedPreferences.Get(DefaultSharedPreferencesName(context));
    }
}
