// Stand-in for Android's Java.IO (Mono.Android): File over the real file system, byte streams and readers over
// System.IO, and the IO exceptions.
using System;
using System.IO;
using System.Linq;
using Android.Runtime;

namespace Java.IO
{
    public interface ISerializable : IJavaObject { }
    public interface ICloseable : IJavaObject { void Close(); }
    public interface IFlushable : IJavaObject { void Flush(); }

    public partial class IOException : Java.Lang.Exception
    {
        public IOException() { }
        public IOException(string message) : base(message) { }
        public IOException(string message, Java.Lang.Throwable cause) : base(message, cause) { }
        protected IOException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public partial class FileNotFoundException : IOException
    {
        public FileNotFoundException() { }
        public FileNotFoundException(string message) : base(message) { }
        protected FileNotFoundException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public partial class EOFException : IOException
    {
        public EOFException() { }
        public EOFException(string message) : base(message) { }
    }

    [Register("java/io/File", DoNotGenerateAcw = true)]
    public class File : Java.Lang.Object, ISerializable, Java.Lang.IComparable
    {
        public static readonly string Separator = "/";
        public static readonly char SeparatorChar = '/';
        public static readonly string PathSeparator = ":";

        readonly string mPath;

        public File(string pathname) { mPath = Normalize(pathname ?? throw new Java.Lang.NullPointerException()); }
        /// <summary>
        /// A null child with a non-null parent gives the parent's path here; Java throws
        /// NullPointerException for a null child.
        /// </summary>
        public File(string parent, string child) { mPath = Normalize(parent == null ? child : System.IO.Path.Combine(parent, child ?? "")); }
        public File(File parent, string child) : this(parent?.mPath, child) { }
        public File(Java.Net.URI uri) : this(new Uri(uri.ToString()).LocalPath) { }
        protected File(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>
        /// Only trailing slashes are trimmed here; Java's File also collapses repeated slashes, so
        /// "a//b" stays "a//b" in this stub but becomes "a/b" in Java.
        /// </summary>
        static string Normalize(string p) => p.Length > 1 ? p.TrimEnd('/') : p;

        public string Path => mPath;
        public string AbsolutePath => System.IO.Path.GetFullPath(mPath);
        public File AbsoluteFile => new File(AbsolutePath);
        /// <summary>
        /// Only makes the path absolute, unlike Java, which also resolves symbolic links.
        /// </summary>
        public string CanonicalPath => System.IO.Path.GetFullPath(mPath);
        public File CanonicalFile => new File(CanonicalPath);
        public string Name => System.IO.Path.GetFileName(mPath);
        public string Parent => System.IO.Path.GetDirectoryName(mPath) is string d && d.Length > 0 ? d : null;
        public File ParentFile => Parent == null ? null : new File(Parent);
        public bool IsAbsolute => mPath.StartsWith("/");
        public bool IsDirectory => Directory.Exists(mPath);
        public bool IsFile => System.IO.File.Exists(mPath);
        public bool IsHidden => Name.StartsWith(".");
        public long FreeSpace => new DriveInfo(AbsolutePath).AvailableFreeSpace;
        public long UsableSpace => FreeSpace;
        public long TotalSpace => new DriveInfo(AbsolutePath).TotalSize;

        public bool Exists() => System.IO.File.Exists(mPath) || Directory.Exists(mPath);
        /// <summary>
        /// True for any existing path in this stub, unlike Java, which checks read permission.
        /// </summary>
        public bool CanRead() => Exists();
        public bool CanWrite()
        {
            if (Directory.Exists(mPath))
                return (new DirectoryInfo(mPath).Attributes & FileAttributes.ReadOnly) == 0;
            return System.IO.File.Exists(mPath) && (new FileInfo(mPath).Attributes & FileAttributes.ReadOnly) == 0;
        }
        /// <summary>
        /// True for any existing path in this stub, unlike Java, which checks execute permission.
        /// </summary>
        public bool CanExecute() => Exists();
        public long Length() => System.IO.File.Exists(mPath) ? new FileInfo(mPath).Length : 0;
        public long LastModified() => Exists() ? new DateTimeOffset(System.IO.File.GetLastWriteTimeUtc(mPath)).ToUnixTimeMilliseconds() : 0;
        public bool SetLastModified(long time) { if (!Exists()) return false; System.IO.File.SetLastWriteTimeUtc(mPath, DateTimeOffset.FromUnixTimeMilliseconds(time).UtcDateTime); return true; }

        public bool Delete()
        {
            try
            {
                if (System.IO.File.Exists(mPath)) { System.IO.File.Delete(mPath); return true; }
                if (Directory.Exists(mPath))
                {
                    if (Directory.EnumerateFileSystemEntries(mPath).Any()) return false;
                    Directory.Delete(mPath);
                    return true;
                }
            }
            catch (System.Exception) { }
            return false;
        }

        /// <summary>
        /// Does nothing in this stub; Java deletes the file when the VM exits.
        /// </summary>
        public void DeleteOnExit() { }

        public bool Mkdir()
        {
            if (Exists() || Parent == null || !Directory.Exists(Parent)) return false;
            try { Directory.CreateDirectory(mPath); return true; } catch { return false; }
        }

        public bool Mkdirs()
        {
            if (Exists()) return false;
            try { Directory.CreateDirectory(mPath); return true; } catch { return false; }
        }

        public bool CreateNewFile()
        {
            if (Exists()) return false;
            try { using (new FileStream(mPath, FileMode.CreateNew)) { } return true; }
            catch (DirectoryNotFoundException e) { throw new IOException(e.Message); }
        }

        public bool RenameTo(File dest)
        {
            try
            {
                if (System.IO.File.Exists(mPath)) { System.IO.File.Move(mPath, dest.mPath, true); return true; }
                if (Directory.Exists(mPath)) { Directory.Move(mPath, dest.mPath); return true; }
            }
            catch (System.Exception) { }
            return false;
        }

        // permissions: kept as file mode bits where the OS has them
        public bool SetReadable(bool readable) => SetReadable(readable, true);
        public bool SetReadable(bool readable, bool ownerOnly) => ChangeMode(readable, ownerOnly, UnixFileMode.UserRead, UnixFileMode.GroupRead | UnixFileMode.OtherRead);
        public bool SetWritable(bool writable) => SetWritable(writable, true);
        public bool SetWritable(bool writable, bool ownerOnly) => ChangeMode(writable, ownerOnly, UnixFileMode.UserWrite, UnixFileMode.GroupWrite | UnixFileMode.OtherWrite);
        public bool SetExecutable(bool executable, bool ownerOnly) => ChangeMode(executable, ownerOnly, UnixFileMode.UserExecute, UnixFileMode.GroupExecute | UnixFileMode.OtherExecute);

        bool ChangeMode(bool on, bool ownerOnly, UnixFileMode owner, UnixFileMode others)
        {
            if (!Exists() || OperatingSystem.IsWindows()) return false;
            try
            {
                var mode = System.IO.File.GetUnixFileMode(mPath);
                var bits = ownerOnly ? owner : owner | others;
                mode = on ? mode | bits : mode & ~bits;
                System.IO.File.SetUnixFileMode(mPath, mode);
                return true;
            }
            catch { return false; }
        }

        public string[] List() => Directory.Exists(mPath) ? Directory.GetFileSystemEntries(mPath).Select(System.IO.Path.GetFileName).ToArray() : null;
        public File[] ListFiles() => Directory.Exists(mPath) ? Directory.GetFileSystemEntries(mPath).Select(p => new File(p)).ToArray() : null;

        public Java.Net.URI ToURI() => new Java.Net.URI("file://" + AbsolutePath);

        public static File CreateTempFile(string prefix, string suffix, File directory = null)
        {
            var dir = directory?.mPath ?? System.IO.Path.GetTempPath();
            Directory.CreateDirectory(dir);
            var p = System.IO.Path.Combine(dir, prefix + Guid.NewGuid().ToString("N").Substring(0, 12) + (suffix ?? ".tmp"));
            using (System.IO.File.Create(p)) { }
            return new File(p);
        }

        public int CompareTo(Java.Lang.Object another) => string.CompareOrdinal(mPath, (another as File)?.mPath);
        public override string ToString() => mPath;
        public override bool Equals(object obj) => obj is File f && f.mPath == mPath;
        public override int GetHashCode() => mPath.GetHashCode();
    }

    [Register("java/io/InputStream", DoNotGenerateAcw = true)]
    public abstract class InputStream : Java.Lang.Object, ICloseable
    {
        protected InputStream() { }
        protected InputStream(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        /// <summary>The next byte, or -1 at the end.</summary>
        public abstract int Read();
        /// <summary>Bytes read, or -1 at the end (Java's contract).</summary>
        public virtual int Read(byte[] b) => Read(b, 0, b.Length);
        public virtual int Read(byte[] b, int off, int len)
        {
            if (len == 0) return 0;
            int c = Read();
            if (c < 0) return -1;
            b[off] = (byte)c;
            int i = 1;
            for (; i < len; i++)
            {
                c = Read();
                if (c < 0) break;
                b[off + i] = (byte)c;
            }
            return i;
        }
        public virtual int Available() => 0;
        public virtual long Skip(long n) { long i = 0; while (i < n && Read() >= 0) i++; return i; }
        public virtual void Close() { }
    }

    [Register("java/io/OutputStream", DoNotGenerateAcw = true)]
    public abstract class OutputStream : Java.Lang.Object, ICloseable, IFlushable
    {
        protected OutputStream() { }
        protected OutputStream(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public abstract void Write(int b);
        public virtual void Write(byte[] b) => Write(b, 0, b.Length);
        public virtual void Write(byte[] b, int off, int len) { for (int i = 0; i < len; i++) Write(b[off + i]); }
        public virtual System.Threading.Tasks.Task WriteAsync(byte[] b, int off, int len) => System.Threading.Tasks.Task.Run(() => Write(b, off, len));
        public virtual System.Threading.Tasks.Task WriteAsync(byte[] b) => WriteAsync(b, 0, b.Length);
        public virtual void Flush() { }
        public virtual void Close() { }
    }

    /// <summary>An InputStream over a System.IO.Stream.</summary>
    public class StreamInputStream : InputStream
    {
        protected readonly Stream mStream;
        public StreamInputStream(Stream stream) { mStream = stream; }
        public Stream BaseStream => mStream;
        public override int Read() => mStream.ReadByte();
        public override int Read(byte[] b, int off, int len)
        {
            if (len == 0) return 0;
            var n = mStream.Read(b, off, len);
            return n == 0 ? -1 : n;
        }
        public override int Available() => mStream.CanSeek ? (int)Math.Min(int.MaxValue, mStream.Length - mStream.Position) : 0;
        public override void Close() => mStream.Dispose();
        protected override void Dispose(bool disposing) { if (disposing) mStream.Dispose(); base.Dispose(disposing); }
    }

    /// <summary>An OutputStream over a System.IO.Stream.</summary>
    public class StreamOutputStream : OutputStream
    {
        protected readonly Stream mStream;
        public StreamOutputStream(Stream stream) { mStream = stream; }
        public Stream BaseStream => mStream;
        public override void Write(int b) => mStream.WriteByte((byte)b);
        public override void Write(byte[] b, int off, int len) => mStream.Write(b, off, len);
        public override System.Threading.Tasks.Task WriteAsync(byte[] b, int off, int len) => mStream.WriteAsync(b, off, len);
        public override void Flush() => mStream.Flush();
        public override void Close() => mStream.Dispose();
        protected override void Dispose(bool disposing) { if (disposing) mStream.Dispose(); base.Dispose(disposing); }
    }

    [Register("java/io/FileInputStream", DoNotGenerateAcw = true)]
    public class FileInputStream : StreamInputStream
    {
        public FileInputStream(string name) : base(Open(name)) { }
        public FileInputStream(File file) : this(file?.Path) { }

        static Stream Open(string name)
        {
            try { return new FileStream(name, FileMode.Open, FileAccess.Read, FileShare.ReadWrite); }
            catch (System.Exception e) when (e is System.IO.FileNotFoundException || e is DirectoryNotFoundException || e is UnauthorizedAccessException)
            { throw new FileNotFoundException(name + ": open failed: ENOENT (No such file or directory)"); }
        }

        public Java.Nio.Channels.FileChannel Channel => new Java.Nio.Channels.FileChannel((FileStream)mStream);
    }

    [Register("java/io/FileOutputStream", DoNotGenerateAcw = true)]
    public class FileOutputStream : StreamOutputStream
    {
        public FileOutputStream(string name) : this(name, false) { }
        public FileOutputStream(string name, bool append) : base(Open(name, append)) { }
        public FileOutputStream(File file) : this(file?.Path, false) { }
        public FileOutputStream(File file, bool append) : this(file?.Path, append) { }

        static Stream Open(string name, bool append)
        {
            try { return new FileStream(name, append ? FileMode.Append : FileMode.Create, FileAccess.Write, FileShare.Read); }
            catch (System.Exception e) when (e is DirectoryNotFoundException || e is UnauthorizedAccessException || e is System.IO.IOException)
            { throw new FileNotFoundException(name + ": open failed: " + e.Message); }
        }

        public Java.Nio.Channels.FileChannel Channel => new Java.Nio.Channels.FileChannel((FileStream)mStream);
    }

    public class ByteArrayOutputStream : StreamOutputStream
    {
        public ByteArrayOutputStream() : base(new MemoryStream()) { }
        public byte[] ToByteArray() => ((MemoryStream)mStream).ToArray();
        public int Size() => (int)mStream.Length;
        public override string ToString() => System.Text.Encoding.UTF8.GetString(ToByteArray());
    }

    [Register("java/io/Reader", DoNotGenerateAcw = true)]
    public abstract class Reader : Java.Lang.Object, ICloseable
    {
        protected Reader() { }
        public abstract int Read(char[] cbuf, int off, int len);
        public virtual int Read() { var b = new char[1]; return Read(b, 0, 1) <= 0 ? -1 : b[0]; }
        public abstract void Close();
    }

    [Register("java/io/InputStreamReader", DoNotGenerateAcw = true)]
    public class InputStreamReader : Reader
    {
        internal readonly TextReader mReader;
        public InputStreamReader(Stream @in) { mReader = new StreamReader(@in, System.Text.Encoding.UTF8); }
        public InputStreamReader(Stream @in, string charsetName) { mReader = new StreamReader(@in, System.Text.Encoding.GetEncoding(charsetName)); }
        /// <summary>
        /// Only a StreamInputStream is accepted; Java's InputStreamReader works over any
        /// InputStream.
        /// </summary>
        public InputStreamReader(InputStream @in) : this(@in is StreamInputStream s ? s.BaseStream : throw new Java.Lang.UnsupportedOperationException("InputStreamReader over a non-stream InputStream")) { }
        public override int Read(char[] cbuf, int off, int len) { var n = mReader.Read(cbuf, off, len); return n == 0 ? -1 : n; }
        public override void Close() => mReader.Dispose();
    }

    [Register("java/io/BufferedReader", DoNotGenerateAcw = true)]
    public class BufferedReader : Reader
    {
        readonly TextReader mReader;
        public BufferedReader(Reader @in)
        {
            mReader = @in is InputStreamReader isr ? isr.mReader : @in is BufferedReader br ? br.mReader : new ReaderAdapter(@in);
        }
        /// <summary>
        /// The buffer size is ignored in this stub; Java uses it as the buffer size and throws
        /// IllegalArgumentException when it is zero or less.
        /// </summary>
        public BufferedReader(Reader @in, int sz) : this(@in) { }
        /// <summary>The next line without its terminator, or null at the end.</summary>
        public virtual string ReadLine() => mReader.ReadLine();
        public override int Read(char[] cbuf, int off, int len) { var n = mReader.Read(cbuf, off, len); return n == 0 ? -1 : n; }
        public override void Close() => mReader.Dispose();

        sealed class ReaderAdapter : TextReader
        {
            readonly Reader mIn;
            public ReaderAdapter(Reader r) { mIn = r; }
            public override int Read() => mIn.Read();
            public override int Peek() => -1;
        }
    }
}

namespace Java.Nio.Channels
{
    [Register("java/nio/channels/FileChannel", DoNotGenerateAcw = true)]
    public class FileChannel : Java.Lang.Object, Java.IO.ICloseable
    {
        readonly FileStream mStream;
        internal FileChannel(FileStream stream) { mStream = stream; }

        public long Size() => mStream.Length;
        public long Position() => mStream.Position;
        public bool IsOpen => mStream.CanRead || mStream.CanWrite;

        /// <summary>Copies count bytes from position of this file into target; returns the bytes copied.</summary>
        public long TransferTo(long position, long count, FileChannel target)
        {
            var save = mStream.Position;
            mStream.Position = position;
            long done = 0;
            var buf = new byte[81920];
            while (done < count)
            {
                var n = mStream.Read(buf, 0, (int)Math.Min(buf.Length, count - done));
                if (n <= 0) break;
                target.mStream.Write(buf, 0, n);
                done += n;
            }
            target.mStream.Flush();
            mStream.Position = save;
            return done;
        }

        public long TransferFrom(FileChannel src, long position, long count)
        {
            var save = src.mStream.Position;
            // Reading always starts at offset 0 of the source, and the source's position is
            // restored afterwards. Java reads from the source's current position and advances it
            // by the bytes read.
            src.mStream.Position = 0;
            // This channel's position is left at the end of the written bytes. Java's transferFrom
            // leaves this channel's position unchanged.
            mStream.Position = position;
            long done = 0;
            var buf = new byte[81920];
            while (done < count)
            {
                var n = src.mStream.Read(buf, 0, (int)Math.Min(buf.Length, count - done));
                if (n <= 0) break;
                mStream.Write(buf, 0, n);
                done += n;
            }
            mStream.Flush();
            src.mStream.Position = save;
            return done;
        }

        public void Close() => mStream.Dispose();
    }
}

namespace Java.Nio
{
    [Register("java/nio/Buffer", DoNotGenerateAcw = true)]
    public abstract class Buffer : Java.Lang.Object
    {
        protected Buffer() { }
        public abstract int Capacity();
    }

    [Register("java/nio/ByteBuffer", DoNotGenerateAcw = true)]
    public class ByteBuffer : Buffer
    {
        readonly byte[] mArray;
        readonly int mOffset;
        readonly int mLength;
        int mPosition;

        ByteBuffer(byte[] array, int offset, int length) { mArray = array; mOffset = offset; mLength = length; }

        public static ByteBuffer Wrap(byte[] array) => new ByteBuffer(array, 0, array.Length);
        /// <summary>
        /// The offset becomes ArrayOffset and the capacity becomes length, with position 0. Java's
        /// wrap(array, offset, length) keeps offset 0 and capacity array.length, and sets position
        /// to offset and limit to offset + length.
        /// </summary>
        public static ByteBuffer Wrap(byte[] array, int offset, int length) => new ByteBuffer(array, offset, length);
        public static ByteBuffer Allocate(int capacity) => new ByteBuffer(new byte[capacity], 0, capacity);
        public static ByteBuffer AllocateDirect(int capacity) => Allocate(capacity);

        public override int Capacity() => mLength;
        public bool HasArray => true;
        public byte[] ToArray() => mArray;
        public byte[] Array() => mArray;
        public int ArrayOffset() => mOffset;
        public int Position() => mPosition;
        public ByteBuffer Position(int newPosition) { mPosition = newPosition; return this; }
        /// <summary>
        /// There is no separate limit here, so the remaining count is always capacity minus
        /// position. Reading past the end throws IndexOutOfRangeException rather than Java's
        /// BufferUnderflowException.
        /// </summary>
        public int Remaining() => mLength - mPosition;
        public ByteBuffer Rewind() { mPosition = 0; return this; }
        public sbyte Get() => (sbyte)mArray[mOffset + mPosition++];
        public sbyte Get(int index) => (sbyte)mArray[mOffset + index];
        public ByteBuffer Get(byte[] dst) { System.Array.Copy(mArray, mOffset + mPosition, dst, 0, dst.Length); mPosition += dst.Length; return this; }
        public ByteBuffer Put(sbyte b) { mArray[mOffset + mPosition++] = (byte)b; return this; }
        public ByteBuffer Put(byte[] src) { System.Array.Copy(src, 0, mArray, mOffset + mPosition, src.Length); mPosition += src.Length; return this; }
    }
}
