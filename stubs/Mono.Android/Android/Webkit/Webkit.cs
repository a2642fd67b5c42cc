// Stand-in for Android's Android.Webkit (Mono.Android): MimeTypeMap (extension <-> MIME type). The app imports the
// namespace; no web view is used.
using System.Collections.Generic;
using System.Linq;

namespace Android.Webkit
{
    public class MimeTypeMap : Java.Lang.Object
    {
        /// <summary>
        /// This is a short fixed table. Android's MimeTypeMap covers far more extensions, so other
        /// extensions give null here.
        /// </summary>
        static readonly Dictionary<string, string> sTypes = new Dictionary<string, string>
        {
            ["jpg"] = "image/jpeg", ["jpeg"] = "image/jpeg", ["png"] = "image/png", ["gif"] = "image/gif", ["bmp"] = "image/bmp",
            ["webp"] = "image/webp", ["pdf"] = "application/pdf", ["zip"] = "application/zip", ["txt"] = "text/plain",
            ["html"] = "text/html", ["htm"] = "text/html", ["json"] = "application/json", ["xml"] = "text/xml",
            ["apk"] = "application/vnd.android.package-archive", ["mp4"] = "video/mp4", ["mp3"] = "audio/mpeg", ["wsq"] = "image/wsq",
        };

        public static MimeTypeMap Singleton { get; } = new MimeTypeMap();
        MimeTypeMap() { }

        public string GetMimeTypeFromExtension(string extension) => extension != null && sTypes.TryGetValue(extension.ToLowerInvariant(), out var t) ? t : null;
        public string GetExtensionFromMimeType(string mimeType) => sTypes.FirstOrDefault(kv => kv.Value == mimeType).Key;
        public bool HasExtension(string extension) => extension != null && sTypes.ContainsKey(extension.ToLowerInvariant());
        public bool HasMimeType(string mimeType) => sTypes.ContainsValue(mimeType);
        public static string GetFileExtensionFromUrl(string url)
        {
            if (string.IsNullOrEmpty(url)) return "";
            var u = url.Split('#')[0].Split('?')[0];
            var slash = u.LastIndexOf('/');
            var name = slash >= 0 ? u.Substring(slash + 1) : u;
            var dot = name.LastIndexOf('.');
            return dot >= 0 ? name.Substring(dot + 1) : "";
        }
    }
}
