// Stand-in for Android's Android.Content.ContentResolver, ContentProvider and ContentValues (Mono.Android): file:// and
// content:// Uris open as streams (a provider registered for the authority answers first; otherwise the Uri's path
// is the file, which is how FileProvider Uris are made here).
using System;
using System.Collections.Generic;
using System.IO;
using Android.Database;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
    [Register("android/content/ContentResolver", DoNotGenerateAcw = true)]
    public class ContentResolver : Java.Lang.Object
    {
        public const string SchemeContent = "content";
        public const string SchemeFile = "file";
        public const string SchemeAndroidResource = "android.resource";

        static readonly Dictionary<string, ContentProvider> sProviders = new Dictionary<string, ContentProvider>();

        public static ContentResolver Instance { get; } = new ContentResolver();

        protected ContentResolver() { }

        /// <summary>Makes a provider answer for an authority (what the manifest's &lt;provider&gt; does).</summary>
        public static void RegisterProvider(string authority, ContentProvider provider) { lock (sProviders) sProviders[authority] = provider; }

        static ContentProvider Provider(Android.Net.Uri uri)
        {
            lock (sProviders) return uri?.Authority != null && sProviders.TryGetValue(uri.Authority, out var p) ? p : null;
        }

        /// <summary>The local file a file:// or content:// Uri names (content Uris carry the file's path here).</summary>
        public static string FilePathOf(Android.Net.Uri uri)
        {
            if (uri == null) return null;
            if (uri.Scheme == SchemeFile || uri.Scheme == null) return uri.Path;
            if (uri.Scheme == SchemeContent)
                return Provider(uri)?.FilePathFor(uri) ?? uri.Path;
            return null;
        }

        public Stream OpenInputStream(Android.Net.Uri uri)
        {
            var p = Provider(uri)?.OpenFile(uri, "r");
            if (p != null) return p.OpenStream(FileAccess.Read);
            var path = FilePathOf(uri) ?? throw new Java.IO.FileNotFoundException("No content provider: " + uri);
            if (!File.Exists(path)) throw new Java.IO.FileNotFoundException(path + ": open failed: ENOENT (No such file or directory)");
            return File.OpenRead(path);
        }

        public Stream OpenOutputStream(Android.Net.Uri uri) => OpenOutputStream(uri, "w");
        public Stream OpenOutputStream(Android.Net.Uri uri, string mode)
        {
            var p = Provider(uri)?.OpenFile(uri, mode);
            if (p != null) return p.OpenStream(FileAccess.Write);
            var path = FilePathOf(uri) ?? throw new Java.IO.FileNotFoundException("No content provider: " + uri);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            return new FileStream(path, mode.Contains("a") ? FileMode.Append : FileMode.Create, FileAccess.Write);
        }

        public ParcelFileDescriptor OpenFileDescriptor(Android.Net.Uri uri, string mode)
            => Provider(uri)?.OpenFile(uri, mode) ?? ParcelFileDescriptor.Open(new Java.IO.File(FilePathOf(uri)), ParcelFileDescriptor.ModeFromString(mode));

        public string GetType(Android.Net.Uri uri)
        {
            var p = Provider(uri);
            if (p != null) return p.GetType(uri);
            var ext = Path.GetExtension(FilePathOf(uri) ?? "").ToLowerInvariant();
            return Android.Webkit.MimeTypeMap.Singleton.GetMimeTypeFromExtension(ext.TrimStart('.'));
        }

        public ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
            => Provider(uri)?.Query(uri, projection, selection, selectionArgs, sortOrder);

        public Android.Net.Uri Insert(Android.Net.Uri url, ContentValues values) => Provider(url)?.Insert(url, values);
        /// <summary>
        /// Without a provider for the authority, Insert gives null here and Delete and Update give
        /// 0; Android's ContentResolver throws IllegalArgumentException ("Unknown URL") for an
        /// authority that has no provider.
        /// </summary>
        public int Delete(Android.Net.Uri url, string where, string[] selectionArgs) => Provider(url)?.Delete(url, where, selectionArgs) ?? 0;
        public int Update(Android.Net.Uri uri, ContentValues values, string where, string[] selectionArgs) => Provider(uri)?.Update(uri, values, where, selectionArgs) ?? 0;
        /// <summary>
        /// This stub ignores the call and notifies no one; Android's ContentResolver.NotifyChange
        /// informs the ContentObservers registered for the Uri.
        /// </summary>
        public void NotifyChange(Android.Net.Uri uri, Android.Database.ContentObserver observer) { }
    }

    [Register("android/content/ContentProvider", DoNotGenerateAcw = true)]
    public abstract class ContentProvider : Java.Lang.Object, IComponentCallbacks2
    {
        protected ContentProvider() { }
        protected ContentProvider(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Context Context { get; private set; }
        /// <summary>
        /// The ProviderInfo is ignored, and OnCreate runs again on every attach; Android reads the
        /// provider's authority and permissions from it and runs OnCreate only on the first attach.
        /// </summary>
        public virtual void AttachInfo(Context context, Android.Content.PM.ProviderInfo info) { Context = context; OnCreate(); }
        /// <summary>
        /// Android's ContentProvider declares OnCreate, Query, GetType, Insert, Delete and Update
        /// abstract; this stub gives them do-nothing defaults, so subclasses need not override
        /// them.
        /// </summary>
        public virtual bool OnCreate() => true;

        /// <summary>The file behind a Uri of this provider (default: the Uri's path).</summary>
        public virtual string FilePathFor(Android.Net.Uri uri) => uri.Path;
        /// <summary>
        /// This stub returns null, and ContentResolver then falls back to the Uri's path; Android's
        /// default OpenFile throws FileNotFoundException.
        /// </summary>
        public virtual ParcelFileDescriptor OpenFile(Android.Net.Uri uri, string mode) => null;
        public virtual ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder) => null;
        public virtual string GetType(Android.Net.Uri uri) => null;
        public virtual Android.Net.Uri Insert(Android.Net.Uri uri, ContentValues values) => null;
        public virtual int Delete(Android.Net.Uri uri, string selection, string[] selectionArgs) => 0;
        public virtual int Update(Android.Net.Uri uri, ContentValues values, string selection, string[] selectionArgs) => 0;
        public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig) { }
        public virtual void OnLowMemory() { }
        public virtual void OnTrimMemory([GeneratedEnum] TrimMemory level) { }
    }

    [Register("android/content/ContentValues", DoNotGenerateAcw = true)]
    public sealed class ContentValues : Java.Lang.Object, IParcelable
    {
        readonly Dictionary<string, object> mValues = new Dictionary<string, object>();
        public ContentValues() { }
        public void Put(string key, string value) => mValues[key] = value;
        public void Put(string key, int value) => mValues[key] = value;
        public void Put(string key, long value) => mValues[key] = value;
        public void Put(string key, bool value) => mValues[key] = value;
        public void Put(string key, double value) => mValues[key] = value;
        public void Put(string key, byte[] value) => mValues[key] = value;
        public object Get(string key) => mValues.TryGetValue(key, out var v) ? v : null;
        public string GetAsString(string key) => Get(key)?.ToString();
        public bool ContainsKey(string key) => mValues.ContainsKey(key);
        public int Size() => mValues.Count;
        public ICollection<string> KeySet() => mValues.Keys;
    }
}

namespace Android.Content.PM
{
    public class ProviderInfo : ComponentInfo
    {
        public string Authority { get; set; }
        public bool GrantUriPermissions { get; set; }
    }
}

namespace Android.OS
{
    [Flags]
    public enum ParcelFileMode { ReadOnly = 0x10000000, WriteOnly = 0x20000000, ReadWrite = 0x30000000, Create = 0x08000000, Truncate = 0x04000000, Append = 0x02000000 }

    [Register("android/os/ParcelFileDescriptor", DoNotGenerateAcw = true)]
    public class ParcelFileDescriptor : Java.Lang.Object, IParcelable
    {
        readonly string mPath;
        readonly ParcelFileMode mMode;
        ParcelFileDescriptor(string path, ParcelFileMode mode) { mPath = path; mMode = mode; }

        public static ParcelFileDescriptor Open(Java.IO.File file, ParcelFileMode mode)
        {
            // Only checks that the file exists and stores the path; nothing is opened or created
            // until OpenStream, whereas Android opens the descriptor here and creates the file for
            // Create modes.
            if ((mode & ParcelFileMode.Create) == 0 && !file.Exists()) throw new Java.IO.FileNotFoundException(file.Path);
            return new ParcelFileDescriptor(file.AbsolutePath, mode);
        }

        public static ParcelFileMode ModeFromString(string mode)
        {
            switch (mode)
            {
                case "r": return ParcelFileMode.ReadOnly;
                case "w": case "wt": return ParcelFileMode.WriteOnly | ParcelFileMode.Create | ParcelFileMode.Truncate;
                case "wa": return ParcelFileMode.WriteOnly | ParcelFileMode.Create | ParcelFileMode.Append;
                case "rw": return ParcelFileMode.ReadWrite | ParcelFileMode.Create;
                case "rwt": return ParcelFileMode.ReadWrite | ParcelFileMode.Create | ParcelFileMode.Truncate;
                default: throw new Java.Lang.IllegalArgumentException("Bad mode '" + mode + "'");
            }
        }

        public string Path => mPath;
        public long StatSize => System.IO.File.Exists(mPath) ? new FileInfo(mPath).Length : -1;

        public Stream OpenStream(FileAccess access)
        {
            if (access == FileAccess.Read) return System.IO.File.OpenRead(mPath);
            var fm = (mMode & ParcelFileMode.Append) != 0 ? FileMode.Append : (mMode & ParcelFileMode.Truncate) != 0 ? FileMode.Create : FileMode.OpenOrCreate;
            return new FileStream(mPath, fm, FileAccess.Write);
        }

        /// <summary>
        /// This stub holds no open descriptor, so Close does nothing; Android releases the file
        /// descriptor.
        /// </summary>
        public void Close() { }
    }
}
