// Stand-in for Android's Java.Lang.Object (Mono.Android): the base of every bound Java type. Each instance has a
// Handle registered in Android.Runtime.JavaObjectTable, so JNIEnv and GetObject<T> can find the peer again.
using System;
using Android.Runtime;

namespace Java.Lang
{
    [Register("java/lang/Object", DoNotGenerateAcw = true)]
    public partial class Object : IJavaObject, IDisposable
    {
        IntPtr mHandle;
        bool mDisposed;

        public Object()
        {
            mHandle = JavaObjectTable.Add(this);
        }

        /// <summary>Wraps a handle without taking its table entry (for views onto Java-side values, like JavaArray).</summary>
        internal Object(IntPtr handle, JniHandleOwnership transfer, bool registerAsPeer)
        {
            mHandle = handle == IntPtr.Zero ? JavaObjectTable.Add(this) : handle;
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            if (handle == IntPtr.Zero)
                mHandle = JavaObjectTable.Add(this);
            else
            {
                mHandle = handle;
                var existing = JavaObjectTable.Get(handle);
                if (existing == null || !(existing is Object))
                    JavaObjectTable.Set(handle, this);
            }
        }

        public IntPtr Handle => mHandle;

        public bool IsDisposed => mDisposed;

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            if (value == IntPtr.Zero)
                value = JavaObjectTable.Add(this);
            else
                JavaObjectTable.Set(value, this);
            mHandle = value;
        }

        protected virtual IntPtr ThresholdClass => JNIEnv.FindClass(GetType());
        protected virtual Type ThresholdType => typeof(Object);

        public Class Class => Class.ForType(GetType());


        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
            => (T)GetObject(handle, transfer, typeof(T));

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
            => (T)GetObject(handle, transfer, typeof(T));

        public static IJavaObject GetObject(IntPtr handle, JniHandleOwnership transfer, Type type = null)
        {
            if (handle == IntPtr.Zero)
                return null;
            var v = JavaObjectTable.Get(handle);
            if (v is IJavaObject jo && (type == null || type.IsInstanceOfType(jo)))
                return jo;
            if (v is string s && (type == null || type.IsAssignableFrom(typeof(String))))
                return new String(s);
            if (v is IJavaObject jo2 && type != null && type.IsInterface && jo2 is Object)
                return jo2;
            if (type == null)
                type = typeof(Object);
            if (type.IsInterface || type.IsAbstract)
            {
                // a bound interface or abstract class: look for its generated "Invoker"
                var invoker = type.Assembly.GetType(type.FullName + "Invoker");
                if (invoker != null)
                    type = invoker;
            }
            return (IJavaObject)Activator.CreateInstance(type,
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic,
                null, new object[] { handle, transfer }, null);
        }

        /// <summary>
        /// ToString, Equals and GetHashCode fall back to System.Object in this stub, so they give
        /// the .NET type name and reference identity. In Mono.Android they call the Java object's
        /// toString, equals and hashCode.
        /// </summary>
        public override string ToString() => base.ToString();

        public virtual string ToJavaString() => ToString();

        public override bool Equals(object obj) => base.Equals(obj);

        public override int GetHashCode() => base.GetHashCode();

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Mono.Android's Dispose releases the JNI reference and leaves Handle as IntPtr.Zero. This
        /// stub only sets the flag, so Handle keeps its value after disposal.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (mDisposed)
                return;
            mDisposed = true;
            // the peer stays reachable by handle until explicitly removed: Java objects outlive their C# wrappers
        }

        public T JavaCast<T>() where T : class, IJavaObject => Extensions.JavaCast<T>(this);

        public static implicit operator Object(string value) => value == null ? null : new String(value);
        public static implicit operator Object(bool value) => new Boolean(value);
        public static implicit operator Object(int value) => new Integer(value);
        public static implicit operator Object(long value) => new Long(value);
        public static implicit operator Object(double value) => new Double(value);
        public static implicit operator Object(float value) => new Float(value);
        public static explicit operator string(Object value) => value?.ToString();
        public static explicit operator bool(Object value) => ((Boolean)value).BooleanValue();
        public static explicit operator int(Object value) => ((Integer)value).IntValue();
        public static explicit operator long(Object value) => ((Long)value).LongValue();
        public static explicit operator double(Object value) => ((Double)value).DoubleValue();
    }

}
