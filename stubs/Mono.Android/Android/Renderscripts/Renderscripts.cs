// Stand-in for Android's Android.Renderscripts (Mono.Android): the app imports the namespace only. RenderScript needs a
// GPU/compute driver the device doesn't have, so Create fails as on devices without one.
using Android.Content;

namespace Android.Renderscripts
{
    public class RenderScript : Java.Lang.Object
    {
        RenderScript() { }
        public static RenderScript Create(Context ctx) => throw new RSRuntimeException("RenderScript is not available on this device");
        public void Destroy() { }
    }

    public class RSRuntimeException : Java.Lang.RuntimeException
    {
        public RSRuntimeException(string message) : base(message) { }
    }
}
