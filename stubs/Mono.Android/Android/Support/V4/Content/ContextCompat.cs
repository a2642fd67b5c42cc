// Stand-in for Android's support-library android.support.v4.content helpers (Mono.Android /
// Xamarin.Android.Support.Compat): ContextCompat (permission checks go to the context, whose host keeps the grants;
// colors and drawables come from the app's resources) and FileProvider (a content:// Uri for a file).
using System;
using Android.Content;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.Runtime;

namespace Android.Support.V4.Content
{
    [Register("android/support/v4/content/ContextCompat", DoNotGenerateAcw = true)]
    public class ContextCompat : Java.Lang.Object
    {
        protected ContextCompat() { }

        /// <summary>Granted for normal permissions and for dangerous ones the user allowed (kept by ActivityThread).</summary>
        public static Permission CheckSelfPermission(Context context, string permission)
        {
            if (permission == null)
                throw new Java.Lang.IllegalArgumentException("permission is null");
            return context.CheckSelfPermission(permission);
        }

        /// <summary>The color resource as an ARGB int.</summary>
        public static int GetColor(Context context, int id) => context.Resources.GetColor(id).ToArgb();

        public static Drawable GetDrawable(Context context, int id) => context.Resources.GetDrawable(id);
    }

    /// <summary>
    /// Android's FileProvider hands out content://AUTHORITY/... Uris for files named in its paths resource. Here the Uri
    /// keeps the file's absolute path as its path (content://AUTHORITY/abs/path), so whoever receives it (the device's
    /// camera, ContentResolver) finds the same file.
    /// </summary>
    [Register("android/support/v4/content/FileProvider", DoNotGenerateAcw = true)]
    public class FileProvider : ContentProvider
    {
        public FileProvider() { }

        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file)
        {
            if (string.IsNullOrEmpty(authority))
                throw new Java.Lang.IllegalArgumentException("Couldn't find meta-data for provider with authority " + authority);
            var path = file.AbsolutePath.Replace('\\', '/');
            if (!path.StartsWith("/"))
                path = "/" + path;
            return new Android.Net.Uri.Builder().Scheme("content").Authority(authority).Path(path).Build();
        }
    }
}
