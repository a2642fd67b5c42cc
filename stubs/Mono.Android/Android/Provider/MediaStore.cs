// Stand-in for Android's Android.Provider (Mono.Android): MediaStore (the camera/gallery intent names, the images Uri,
// GetBitmap through ContentResolver) and Settings action names.
using Android.Content;
using Android.Graphics;
using Android.Runtime;

namespace Android.Provider
{
    public static class MediaStore
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
        public const string ActionVideoCapture = "android.media.action.VIDEO_CAPTURE";
        public const string ExtraOutput = "output";
        public const string ExtraScreenOrientation = "android.intent.extra.screenOrientation";

        public static class Images
        {
            public static class Media
            {
                public static readonly Android.Net.Uri ExternalContentUri = Android.Net.Uri.Parse("content://media/external/images/media");
                public static readonly Android.Net.Uri InternalContentUri = Android.Net.Uri.Parse("content://media/internal/images/media");

                /// <summary>Decodes the image a Uri names (file://, or content:// carrying the file path).</summary>
                public static Bitmap GetBitmap(ContentResolver cr, Android.Net.Uri url)
                {
                    using var s = cr.OpenInputStream(url);
                    return BitmapFactory.DecodeStream(s);
                }
            }
        }
    }

    public static class Settings
    {
        public const string ActionLocationSourceSettings = "android.settings.LOCATION_SOURCE_SETTINGS";
        public const string ActionSettings = "android.settings.SETTINGS";
        public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";
        public const string ActionWifiSettings = "android.settings.WIFI_SETTINGS";
    }
}
