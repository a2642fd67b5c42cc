// Stand-in for Android's Java.Lang.Throwable family (Mono.Android): Java exceptions are System.Exceptions with a Handle.
using System;
using Android.Runtime;

namespace Java.Lang
{
    [Register("java/lang/Throwable", DoNotGenerateAcw = true)]
    public partial class Throwable : System.Exception, IJavaObject
    {
        IntPtr mHandle;

        public Throwable() { mHandle = JavaObjectTable.Add(this); }
        public Throwable(string message) : base(message) { mHandle = JavaObjectTable.Add(this); }
        public Throwable(string message, Throwable cause) : base(message, cause) { mHandle = JavaObjectTable.Add(this); }
        public Throwable(Throwable cause) : base(cause?.Message, cause) { mHandle = JavaObjectTable.Add(this); }
        public Throwable(IntPtr handle, JniHandleOwnership transfer)
        {
            if (handle == IntPtr.Zero)
                mHandle = JavaObjectTable.Add(this);
            else
            {
                mHandle = handle;
                if (!(JavaObjectTable.Get(handle) is IJavaObject))
                    JavaObjectTable.Set(handle, this);
            }
        }

        public IntPtr Handle => mHandle;

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            if (value == IntPtr.Zero)
                value = JavaObjectTable.Add(this);
            else
                JavaObjectTable.Set(value, this);
            mHandle = value;
        }

        protected virtual IntPtr ThresholdClass => JNIEnv.FindClass(((object)this).GetType());
        protected virtual System.Type ThresholdType => typeof(Throwable);

        /// <summary>
        /// In this stub only an InnerException that is itself a Throwable counts as the cause.
        /// Mono.Android asks the Java object through getCause.
        /// </summary>
        public virtual Throwable Cause => InnerException as Throwable;

        public virtual string LocalizedMessage => Message;

        public Class Class => Class.ForType(((object)this).GetType());

        /// <summary>
        /// Writes the .NET ToString text to standard error, whereas Mono.Android calls Java's
        /// printStackTrace.
        /// </summary>
        public virtual void PrintStackTrace()
        {
            Console.Error.WriteLine(ToString());
        }

        /// <summary>
        /// Always empty in this stub, while Mono.Android returns the frames Java recorded for the
        /// throwable.
        /// </summary>
        public virtual StackTraceElement[] GetStackTrace() => new StackTraceElement[0];

        /// <summary>
        /// An exception that is not a Throwable is replaced by a new Throwable holding only its
        /// message, so its type and stack trace are lost. Mono.Android wraps the exception itself
        /// in a proxy throwable.
        /// </summary>
        public static Throwable FromException(System.Exception e)
            => e as Throwable ?? new Throwable(e?.Message, (Throwable)null);

        public static System.Exception ToException(Throwable e) => e;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Empty in this stub, so disposing releases nothing. In Mono.Android it releases the
        /// throwable's JNI reference.
        /// </summary>
        protected virtual void Dispose(bool disposing) { }

        public virtual string ToJavaString() => ((object)this).GetType().Name + (Message == null ? "" : ": " + Message);
    }

    public sealed class StackTraceElement : Object
    {
        public StackTraceElement(string declaringClass, string methodName, string fileName, int lineNumber)
        {
            ClassName = declaringClass; MethodName = methodName; FileName = fileName; LineNumber = lineNumber;
        }
        public string ClassName { get; }
        public string MethodName { get; }
        public string FileName { get; }
        public int LineNumber { get; }
    }

    [Register("java/lang/Exception", DoNotGenerateAcw = true)]
    public partial class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
        public Exception(string message, Throwable cause) : base(message, cause) { }
        public Exception(Throwable cause) : base(cause) { }
        protected Exception(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("java/lang/RuntimeException", DoNotGenerateAcw = true)]
    public partial class RuntimeException : Exception
    {
        public RuntimeException() { }
        public RuntimeException(string message) : base(message) { }
        public RuntimeException(string message, Throwable cause) : base(message, cause) { }
        public RuntimeException(Throwable cause) : base(cause) { }
        protected RuntimeException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("java/lang/UnsupportedOperationException", DoNotGenerateAcw = true)]
    public partial class UnsupportedOperationException : RuntimeException
    {
        public UnsupportedOperationException() { }
        public UnsupportedOperationException(string message) : base(message) { }
        protected UnsupportedOperationException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public partial class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException() { }
        public IllegalArgumentException(string message) : base(message) { }
        protected IllegalArgumentException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public partial class IllegalStateException : RuntimeException
    {
        public IllegalStateException() { }
        public IllegalStateException(string message) : base(message) { }
        protected IllegalStateException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public partial class NullPointerException : RuntimeException
    {
        public NullPointerException() { }
        public NullPointerException(string message) : base(message) { }
        protected NullPointerException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public partial class SecurityException : RuntimeException
    {
        public SecurityException() { }
        public SecurityException(string message) : base(message) { }
        protected SecurityException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public partial class ClassNotFoundException : Exception
    {
        public ClassNotFoundException() { }
        public ClassNotFoundException(string message) : base(message) { }
        protected ClassNotFoundException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public partial class NoSuchMethodException : Exception
    {
        public NoSuchMethodException() { }
        public NoSuchMethodException(string message) : base(message) { }
        protected NoSuchMethodException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public partial class NoSuchFieldException : Exception
    {
        public NoSuchFieldException() { }
        public NoSuchFieldException(string message) : base(message) { }
        protected NoSuchFieldException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public partial class InterruptedException : Exception
    {
        public InterruptedException() { }
        public InterruptedException(string message) : base(message) { }
        protected InterruptedException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public partial class Error : Throwable
    {
        public Error() { }
        public Error(string message) : base(message) { }
        protected Error(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public partial class OutOfMemoryError : Error
    {
        public OutOfMemoryError() { }
        public OutOfMemoryError(string message) : base(message) { }
        protected OutOfMemoryError(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public partial class LinkageError : Error
    {
        public LinkageError() { }
        public LinkageError(string message) : base(message) { }
        protected LinkageError(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public partial class UnsatisfiedLinkError : LinkageError
    {
        public UnsatisfiedLinkError() { }
        public UnsatisfiedLinkError(string message) : base(message) { }
        protected UnsatisfiedLinkError(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}

namespace Java.Lang
{
    public partial class ClassCastException : RuntimeException
    {
        public ClassCastException() { }
        public ClassCastException(string message) : base(message) { }
        protected ClassCastException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public partial class IndexOutOfBoundsException : RuntimeException
    {
        public IndexOutOfBoundsException() { }
        public IndexOutOfBoundsException(string message) : base(message) { }
        protected IndexOutOfBoundsException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
