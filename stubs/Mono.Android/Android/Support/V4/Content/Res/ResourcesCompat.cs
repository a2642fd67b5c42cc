// Stand-in for Android's support-library ResourcesCompat (Mono.Android / Xamarin.Android.Support.Compat). 006 imports
// the namespace android.support.v4.content.res without calling into it; the class keeps the namespace present.
using Android.Runtime;

namespace Android.Support.V4.Content.Res
{
    [Register("android/support/v4/content/res/ResourcesCompat", DoNotGenerateAcw = true)]
    public sealed class ResourcesCompat : Java.Lang.Object
    {
        ResourcesCompat() { }
    }
}
