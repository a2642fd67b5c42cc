// Stand-in for Android's Java.Util (Mono.Android): Locale (the device's default language), Observable/IObserver,
// Arrays, IEnumeration, and Java.Util.Zip over System.IO.Compression.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Android.Runtime;

namespace Java.Util
{
    [Register("java/util/Locale", DoNotGenerateAcw = true)]
    public sealed class Locale : Java.Lang.Object, Java.IO.ISerializable, Java.Lang.ICloneable
    {
        static Locale sDefault = new Locale("en", "US");

        public static readonly Locale English = new Locale("en", "");
        public static readonly Locale Us = new Locale("en", "US");
        public static readonly Locale Uk = new Locale("en", "GB");
        public static readonly Locale French = new Locale("fr", "");
        public static readonly Locale France = new Locale("fr", "FR");
        public static readonly Locale German = new Locale("de", "");
        public static readonly Locale Root = new Locale("", "");

        public Locale(string language) : this(language, "") { }
        public Locale(string language, string country) : this(language, country, "") { }
        public Locale(string language, string country, string variant)
        {
            Language = (language ?? "").ToLowerInvariant();
            Country = (country ?? "").ToUpperInvariant();
            Variant = variant ?? "";
        }

        /// <summary>The device's language (the device may set it; the app may change it too).</summary>
        public static Locale Default
        {
            get => sDefault;
            set => sDefault = value ?? throw new Java.Lang.NullPointerException("Can't set default locale to NULL");
        }

        public static Locale GetDefault() => sDefault;
        public static void SetDefault(Locale l) => Default = l;

        public static Locale ForLanguageTag(string tag)
        {
            var parts = (tag ?? "").Replace('_', '-').Split('-');
            // Only the first two subtags are read, so zh-Hant-TW gives country HANT rather than
            // script Hant and country TW as in Java; a null tag gives the root locale here, where
            // Java throws NullPointerException.
            return new Locale(parts[0], parts.Length > 1 ? parts[1] : "");
        }

        public string Language { get; }
        public string Country { get; }
        public string Variant { get; }

        CultureInfo Culture
        {
            get
            {
                try { return CultureInfo.GetCultureInfo(ToLanguageTag()); }
                catch { return CultureInfo.InvariantCulture; }
            }
        }

        public string DisplayLanguage => Language.Length == 0 ? "" : CultureInfo.GetCultureInfo(Language).EnglishName;
        public string DisplayCountry => Country.Length == 0 ? "" : new RegionInfo(Country).EnglishName;
        public string DisplayName => Culture.EnglishName;
        public string ISO3Language => Language.Length == 0 ? "" : CultureInfo.GetCultureInfo(Language).ThreeLetterISOLanguageName;
        public string ISO3Country => Country.Length == 0 ? "" : new RegionInfo(Country).ThreeLetterISORegionName;
        /// <summary>
        /// The inLocale argument is ignored and the name is always English, unlike Java, which
        /// names the language in the given locale.
        /// </summary>
        public string GetDisplayLanguage(Locale inLocale) => DisplayLanguage;

        /// <summary>
        /// The variant is left out, unlike Java's toLanguageTag, which appends a well-formed
        /// variant.
        /// </summary>
        public string ToLanguageTag() => Language.Length == 0 ? "und" : Country.Length == 0 ? Language : Language + "-" + Country;

        /// <summary>
        /// With an empty country the variant is dropped, so new Locale("en", "", "POSIX") prints en
        /// here but en__POSIX in Java.
        /// </summary>
        public override string ToString() => Country.Length == 0 ? Language : Language + "_" + Country + (Variant.Length > 0 ? "_" + Variant : "");
        public override bool Equals(object obj) => obj is Locale l && l.Language == Language && l.Country == Country && l.Variant == Variant;
        public override int GetHashCode() => ToString().GetHashCode();
    }

    public interface IObserver : IJavaObject
    {
        void Update(Observable o, Java.Lang.Object arg);
    }

    [Register("java/util/Observable", DoNotGenerateAcw = true)]
    public class Observable : Java.Lang.Object
    {
        readonly List<IObserver> mObservers = new List<IObserver>();
        bool mChanged;

        public Observable() { }
        protected Observable(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual void AddObserver(IObserver o)
        {
            if (o == null) throw new Java.Lang.NullPointerException();
            lock (mObservers) if (!mObservers.Contains(o)) mObservers.Add(o);
        }
        public virtual void DeleteObserver(IObserver o) { lock (mObservers) mObservers.Remove(o); }
        public virtual void DeleteObservers() { lock (mObservers) mObservers.Clear(); }
        public virtual int CountObservers() { lock (mObservers) return mObservers.Count; }
        public virtual bool HasChanged => mChanged;
        protected virtual void SetChanged() => mChanged = true;
        protected virtual void ClearChanged() => mChanged = false;
        public virtual void NotifyObservers() => NotifyObservers(null);
        public virtual void NotifyObservers(Java.Lang.Object arg)
        {
            IObserver[] list;
            lock (mObservers)
            {
                if (!mChanged) return;
                list = mObservers.ToArray();
                mChanged = false;
            }
            // Java notifies the most recently added first
            for (int i = list.Length - 1; i >= 0; i--) list[i].Update(this, arg);
        }
    }

    public interface IComparator : IJavaObject
    {
        int Compare(Java.Lang.Object o1, Java.Lang.Object o2);
    }

    public interface IEnumeration : IJavaObject
    {
        bool HasMoreElements { get; }
        Java.Lang.Object NextElement();
    }

    /// <summary>An IEnumeration over a C# sequence.</summary>
    public sealed class Enumeration : Java.Lang.Object, IEnumeration
    {
        readonly IEnumerator<Java.Lang.Object> mE;
        bool mHas;
        public Enumeration(IEnumerable<Java.Lang.Object> items) { mE = items.GetEnumerator(); mHas = mE.MoveNext(); }
        public bool HasMoreElements => mHas;
        public Java.Lang.Object NextElement()
        {
            if (!mHas) throw new NoSuchElementException();
            var v = mE.Current;
            mHas = mE.MoveNext();
            return v;
        }
    }

    public partial class NoSuchElementException : Java.Lang.RuntimeException
    {
        public NoSuchElementException() { }
        public NoSuchElementException(string message) : base(message) { }
    }

    public static class Arrays
    {
        public static bool Equals(byte[] a, byte[] a2) => a == a2 || (a != null && a2 != null && a.SequenceEqual(a2));
        public static bool Equals(int[] a, int[] a2) => a == a2 || (a != null && a2 != null && a.SequenceEqual(a2));
        public static bool Equals(char[] a, char[] a2) => a == a2 || (a != null && a2 != null && a.SequenceEqual(a2));
        public static bool Equals(Java.Lang.Object[] a, Java.Lang.Object[] a2) => a == a2 || (a != null && a2 != null && a.SequenceEqual(a2));
        /// <summary>
        /// This returns a growable copy, unlike Java's Arrays.asList, whose fixed-size list writes
        /// through to the array.
        /// </summary>
        public static IList<T> AsList<T>(params T[] a) => a.ToList();
        public static void Fill(byte[] a, sbyte val) { for (int i = 0; i < a.Length; i++) a[i] = (byte)val; }
        public static string ToString(int[] a) => a == null ? "null" : "[" + string.Join(", ", a) + "]";
    }
}

namespace Java.Util.Zip
{
    [Register("java/util/zip/ZipEntry", DoNotGenerateAcw = true)]
    public class ZipEntry : Java.Lang.Object, Java.Lang.ICloneable
    {
        public ZipEntry(string name)
        {
            if (name == null) throw new Java.Lang.NullPointerException("name");
            Name = name;
        }
        /// <summary>
        /// CompressedSize is not copied, unlike Java's copy constructor, which copies it too.
        /// </summary>
        public ZipEntry(ZipEntry e) : this(e.Name) { Size = e.Size; Time = e.Time; Comment = e.Comment; }
        public string Name { get; }
        public long Size { get; set; } = -1;
        public long CompressedSize { get; set; } = -1;
        public long Time { get; set; } = -1;
        public string Comment { get; set; }
        public bool IsDirectory => Name.EndsWith("/");
        public override string ToString() => Name;
    }

    [Register("java/util/zip/ZipOutputStream", DoNotGenerateAcw = true)]
    public class ZipOutputStream : Java.IO.OutputStream
    {
        readonly Stream mOut;
        readonly ZipArchive mZip;
        Stream mEntry;
        bool mClosed;

        public ZipOutputStream(Stream @out)
        {
            mOut = @out;
            mZip = new ZipArchive(@out, ZipArchiveMode.Create, leaveOpen: true);
        }
        public ZipOutputStream(Java.IO.OutputStream @out) : this(@out is Java.IO.StreamOutputStream s ? s.BaseStream : throw new Java.Lang.UnsupportedOperationException("ZipOutputStream over a non-stream OutputStream")) { }

        public int Level { get; private set; } = -1;
        /// <summary>
        /// There is no range check here, while Java throws IllegalArgumentException for a level
        /// outside -1 to 9; in PutNextEntry, levels 1 to 4 map to Fastest and every other nonzero
        /// value maps to Optimal.
        /// </summary>
        public void SetLevel(int level) => Level = level;
        public void SetComment(string comment) => mZip.Comment = comment;

        public virtual void PutNextEntry(ZipEntry e)
        {
            if (mClosed) throw new Java.IO.IOException("Stream closed");
            CloseEntry();
            var level = Level == 0 ? CompressionLevel.NoCompression : Level is > 0 and < 5 ? CompressionLevel.Fastest : CompressionLevel.Optimal;
            // A repeated name adds a second entry, whereas Java's putNextEntry throws ZipException
            // for a duplicate entry.
            var entry = mZip.CreateEntry(e.Name, level);
            if (e.Time > 0) entry.LastWriteTime = DateTimeOffset.FromUnixTimeMilliseconds(e.Time);
            mEntry = entry.Open();
        }

        public virtual void CloseEntry()
        {
            mEntry?.Dispose();
            mEntry = null;
        }

        public override void Write(int b) => Write(new[] { (byte)b }, 0, 1);
        public override void Write(byte[] b, int off, int len)
        {
            if (mEntry == null) throw new Java.Util.Zip.ZipException("no current ZIP entry");
            mEntry.Write(b, off, len);
        }
        public override System.Threading.Tasks.Task WriteAsync(byte[] b, int off, int len)
        {
            if (mEntry == null) throw new Java.Util.Zip.ZipException("no current ZIP entry");
            return mEntry.WriteAsync(b, off, len);
        }

        public virtual void Finish()
        {
            if (mClosed) return;
            CloseEntry();
            mZip.Dispose();
            mClosed = true;
        }

        public override void Flush() => mEntry?.Flush();

        public override void Close()
        {
            Finish();
            mOut.Flush();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Finish();
            base.Dispose(disposing);
        }
    }

    [Register("java/util/zip/ZipFile", DoNotGenerateAcw = true)]
    public class ZipFile : Java.Lang.Object, Java.IO.ICloseable
    {
        readonly ZipArchive mZip;
        public ZipFile(string name)
        {
            try { mZip = System.IO.Compression.ZipFile.OpenRead(name); }
            catch (InvalidDataException e) { throw new ZipException(e.Message); }
            catch (System.IO.FileNotFoundException e) { throw new Java.IO.FileNotFoundException(e.Message); }
            catch (DirectoryNotFoundException e) { throw new Java.IO.FileNotFoundException(e.Message); }
            catch (IOException e) { throw new Java.IO.IOException(e.Message); }
            Name = name;
        }
        public ZipFile(Java.IO.File file) : this(file.Path) { }
        public string Name { get; }
        public int Size() => mZip.Entries.Count;
        /// <summary>
        /// The returned entry lacks Time and Comment, which stay at -1 and null, unlike Java's
        /// entries from a ZipFile.
        /// </summary>
        public ZipEntry GetEntry(string name) => mZip.GetEntry(name) is ZipArchiveEntry e ? new ZipEntry(e.FullName) { Size = e.Length, CompressedSize = e.CompressedLength } : null;
        public Stream GetInputStream(ZipEntry entry) => mZip.GetEntry(entry.Name)?.Open();
        public void Close() => mZip.Dispose();
    }

    public partial class ZipException : Java.IO.IOException
    {
        public ZipException() { }
        public ZipException(string message) : base(message) { }
    }
}
