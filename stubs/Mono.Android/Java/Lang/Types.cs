// Stand-in for Android's Java.Lang value and utility types (Mono.Android): boxed primitives, String, ICharSequence,
// Class (over C# reflection), Enum, JavaSystem, Thread, Runnable, StringBuffer/StringBuilder, Math.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;

namespace Java.Lang
{
    public interface ICharSequence : IJavaObject, IEnumerable<char>
    {
        char CharAt(int index);
        int Length();
        ICharSequence SubSequenceFormatted(int start, int end);
        string ToString();
    }

    public static class CharSequenceExtensions
    {
        public static string Trim(this ICharSequence self) => self?.ToString().Trim();
    }

    public interface IComparable : IJavaObject
    {
        int CompareTo(Object another);
    }

    public interface IRunnable : IJavaObject
    {
        void Run();
    }

    public interface ICloneable : IJavaObject { }

    public interface IIterable : IJavaObject { }

    public interface IAppendable : IJavaObject { }

    public interface IAutoCloseable : IJavaObject
    {
        void Close();
    }

    [Register("java/lang/String", DoNotGenerateAcw = true)]
    public sealed class String : Object, ICharSequence, IComparable
    {
        readonly string mValue;
        public String() : this("") { }
        public String(string value) { mValue = value ?? ""; }
        public String(char[] value) { mValue = new string(value); }
        public String(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
            mValue = JavaObjectTable.Get(handle) as string ?? "";
        }
        public char CharAt(int index) => mValue[index];
        public int Length() => mValue.Length;
        public ICharSequence SubSequenceFormatted(int start, int end) => new String(mValue.Substring(start, end - start));
        public int CompareTo(Object another) => string.CompareOrdinal(mValue, another?.ToString());
        public IEnumerator<char> GetEnumerator() => mValue.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public override string ToString() => mValue;
        public override bool Equals(object obj) => obj is String s ? s.mValue == mValue : obj is string t && t == mValue;
        public override int GetHashCode() => mValue.GetHashCode();
        public static implicit operator string(String s) => s?.mValue;
    }

    public abstract class Number : Object
    {
        protected Number() { }
        protected Number(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public abstract double DoubleValue();
        /// <summary>
        /// Long does not override this, so its value goes through double. A Long of 4294967297
        /// therefore does not give Java's intValue result of 1, which keeps only the low 32 bits.
        /// </summary>
        public virtual int IntValue() => (int)DoubleValue();
        public virtual long LongValue() => (long)DoubleValue();
        public virtual float FloatValue() => (float)DoubleValue();
    }

    public sealed class Boolean : Object, IComparable
    {
        public static readonly Boolean True = new Boolean(true);
        public static readonly Boolean False = new Boolean(false);
        public static Class Type => Class.ForType(typeof(bool));
        readonly bool mValue;
        public Boolean(bool value) { mValue = value; }
        public Boolean(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public bool BooleanValue() => mValue;
        public static bool ParseBoolean(string s) => string.Equals(s, "true", StringComparison.OrdinalIgnoreCase);
        public static Boolean ValueOf(bool b) => b ? True : False;
        public int CompareTo(Object another) => mValue.CompareTo(((Boolean)another).mValue);
        public override string ToString() => mValue ? "true" : "false";
        public override bool Equals(object obj) => obj is Boolean b && b.mValue == mValue;
        public override int GetHashCode() => mValue.GetHashCode();
    }

    public sealed class Integer : Number, IComparable
    {
        public const int MaxValue = int.MaxValue;
        public const int MinValue = int.MinValue;
        public static Class Type => Class.ForType(typeof(int));
        readonly int mValue;
        public Integer(int value) { mValue = value; }
        /// <summary>
        /// A boxed value built from a handle keeps the default value in this stub: 0, or false for
        /// Boolean, and the same holds for Long, Double and Float. Mono.Android reads the value
        /// from the Java object.
        /// </summary>
        public Integer(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public override double DoubleValue() => mValue;
        public override int IntValue() => mValue;
        public static int ParseInt(string s)
        {
            // The input is trimmed first, so " 42" parses as 42 here, while Java's parseInt throws
            // NumberFormatException for it. ParseLong below does the same.
            if (s == null || !int.TryParse(s.Trim(), System.Globalization.NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.InvariantCulture, out var v))
                throw new NumberFormatException("For input string: \"" + s + "\"");
            return v;
        }
        public static int ParseInt(string s, int radix)
        {
            // Convert.ToInt32 only takes radix 2, 8, 10 or 16, and any other radix ends as
            // NumberFormatException, while Java takes 2 to 36. It also reads "ffffffff" with radix
            // 16 as -1, where Java throws.
            try { return Convert.ToInt32(s, radix); }
            catch (System.Exception) { throw new NumberFormatException("For input string: \"" + s + "\""); }
        }
        public static Integer ValueOf(int i) => new Integer(i);
        public static string ToHexString(int i) => i.ToString("x");
        public int CompareTo(Object another) => mValue.CompareTo(((Integer)another).mValue);
        public override string ToString() => mValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
        public override bool Equals(object obj) => obj is Integer b && b.mValue == mValue;
        public override int GetHashCode() => mValue;
    }

    public sealed class Long : Number, IComparable
    {
        public static Class Type => Class.ForType(typeof(long));
        readonly long mValue;
        public Long(long value) { mValue = value; }
        public Long(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public override double DoubleValue() => mValue;
        public override long LongValue() => mValue;
        public static long ParseLong(string s)
        {
            if (s == null || !long.TryParse(s.Trim(), System.Globalization.NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.InvariantCulture, out var v))
                throw new NumberFormatException("For input string: \"" + s + "\"");
            return v;
        }
        public int CompareTo(Object another) => mValue.CompareTo(((Long)another).mValue);
        public override string ToString() => mValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
        public override bool Equals(object obj) => obj is Long b && b.mValue == mValue;
        public override int GetHashCode() => mValue.GetHashCode();
    }

    public sealed class Double : Number, IComparable
    {
        public static Class Type => Class.ForType(typeof(double));
        readonly double mValue;
        public Double(double value) { mValue = value; }
        public Double(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public override double DoubleValue() => mValue;
        public static double ParseDouble(string s)
        {
            if (s == null || !double.TryParse(s.Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var v))
                throw new NumberFormatException("For input string: \"" + s + "\"");
            return v;
        }
        public int CompareTo(Object another) => mValue.CompareTo(((Double)another).mValue);
        public override string ToString() => mValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
        public override bool Equals(object obj) => obj is Double b && b.mValue.Equals(mValue);
        public override int GetHashCode() => mValue.GetHashCode();
    }

    public sealed class Float : Number, IComparable
    {
        public static Class Type => Class.ForType(typeof(float));
        readonly float mValue;
        public Float(float value) { mValue = value; }
        public Float(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public override double DoubleValue() => mValue;
        public override float FloatValue() => mValue;
        public int CompareTo(Object another) => mValue.CompareTo(((Float)another).mValue);
        public override string ToString() => mValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
        public override bool Equals(object obj) => obj is Float b && b.mValue.Equals(mValue);
        public override int GetHashCode() => mValue.GetHashCode();
    }

    public partial class NumberFormatException : IllegalArgumentException
    {
        public NumberFormatException() { }
        public NumberFormatException(string message) : base(message) { }
    }

    /// <summary>java.lang.Class over a C# type; reflection works on the C# members (Java names are mapped to Pascal case).</summary>
    public sealed class Class : Object
    {
        static readonly Dictionary<System.Type, Class> sClasses = new Dictionary<System.Type, Class>();
        public System.Type Type { get; }
        Class(System.Type type) { Type = type; }
        public Class(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        public static Class ForType(System.Type type)
        {
            lock (sClasses)
            {
                if (!sClasses.TryGetValue(type, out var c))
                    sClasses[type] = c = new Class(type);
                return c;
            }
        }

        public static Class ForName(string name)
        {
            var t = Android.App.ActivityThread.ResolveClass(name);
            if (t == null)
                throw new ClassNotFoundException(name);
            return ForType(t);
        }

        public string Name => JNIEnv.GetJniName(Type)?.Replace('/', '.') ?? Type.FullName;
        public string SimpleName => Type.Name;
        public string CanonicalName => Name;
        public Class Superclass => Type.BaseType == null ? null : ForType(Type.BaseType);
        public bool IsInstance(Object o) => o != null && Type.IsInstanceOfType(o);

        const System.Reflection.BindingFlags All = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static
            | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly;

        static string Pascal(string javaName)
            => string.IsNullOrEmpty(javaName) ? javaName : char.ToUpperInvariant(javaName[0]) + javaName.Substring(1);

        public Reflect.Method GetDeclaredMethod(string name, params Class[] parameterTypes)
        {
            var types = (parameterTypes ?? new Class[0]).Select(c => c.Type).ToArray();
            var m = Type.GetMethod(name, All, null, types, null) ?? Type.GetMethod(Pascal(name), All, null, types, null);
            if (m == null)
                throw new NoSuchMethodException(name);
            return new Reflect.Method(m);
        }

        public Reflect.Method GetMethod(string name, params Class[] parameterTypes)
        {
            var types = (parameterTypes ?? new Class[0]).Select(c => c.Type).ToArray();
            var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public;
            var m = Type.GetMethod(name, flags, null, types, null) ?? Type.GetMethod(Pascal(name), flags, null, types, null);
            if (m == null)
                throw new NoSuchMethodException(name);
            return new Reflect.Method(m);
        }

        public Reflect.Field GetDeclaredField(string name)
        {
            var f = Type.GetField(name, All);
            if (f == null)
                throw new NoSuchFieldException(name);
            return new Reflect.Field(f);
        }

        public override string ToString() => (Type.IsInterface ? "interface " : "class ") + Name;
    }

    public abstract class Enum : Object, IComparable
    {
        protected Enum() { }
        protected Enum(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public int CompareTo(Object another) => Ordinal().CompareTo(((Enum)another).Ordinal());
        public virtual int Ordinal()
        {
            // the declared order of the public static fields of the enum's own type
            var fields = GetType().GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)
                .Where(p => p.PropertyType == GetType()).ToList();
            for (int i = 0; i < fields.Count; i++)
                if (ReferenceEquals(fields[i].GetValue(null), this))
                    return i;
            return -1;
        }
        public virtual string Name() => ToString();
        /// <summary>The constant's name, as Java's Enum.toString gives it (a bound constant keeps its field's name).</summary>
        public override string ToString() => Android.Runtime.JNIEnv.GetInstanceState(Handle).TryGetValue("name", out var name) ? (string)name : base.ToString();
    }

    public static class JavaSystem
    {
        static readonly HashSet<string> sLoaded = new HashSet<string>();
        public static long CurrentTimeMillis() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        public static long NanoTime() => System.Diagnostics.Stopwatch.GetTimestamp() * (1000000000L / System.Diagnostics.Stopwatch.Frequency);
        /// <summary>
        /// Java system properties are read from environment variables in this stub, with only
        /// line.separator fixed. A key such as java.version gives null unless a variable of that
        /// name exists.
        /// </summary>
        public static string GetProperty(string key) => key == "line.separator" ? "\n" : System.Environment.GetEnvironmentVariable(key);
        public static void Gc() => GC.Collect();
        public static void Exit(int status) => System.Environment.Exit(status);

        /// <summary>Loads lib{name}.so; there is no device library here, so it fails the way Android does when absent.</summary>
        public static void LoadLibrary(string libname)
        {
            lock (sLoaded)
                if (sLoaded.Contains(libname))
                    return;
            if (!System.Runtime.InteropServices.NativeLibrary.TryLoad("lib" + libname + ".so", out _)
                && !System.Runtime.InteropServices.NativeLibrary.TryLoad(libname, out _))
                throw new UnsatisfiedLinkError("dlopen failed: library \"lib" + libname + ".so\" not found");
            lock (sLoaded)
                sLoaded.Add(libname);
        }
        /// <summary>
        /// Always throws in this stub, whereas Java's arraycopy copies the elements.
        /// </summary>
        public static void ArrayCopy(Object src, int srcPos, Object dest, int destPos, int length)
            => throw new UnsupportedOperationException("JavaSystem.ArrayCopy on Java arrays");
    }

    public class Runnable : Object, IRunnable
    {
        readonly Action mAction;
        public Runnable() { }
        public Runnable(Action handler) { mAction = handler; }
        public virtual void Run() => mAction?.Invoke();
    }

    public class Thread : Object, IRunnable
    {
        readonly Action mAction;
        System.Threading.Thread mThread;
        public Thread() { }
        public Thread(Action runHandler) { mAction = runHandler; }
        public Thread(IRunnable runnable) { mAction = runnable.Run; }
        public Thread(Action runHandler, string threadName) { mAction = runHandler; Name = threadName; }
        public string Name { get; set; }
        public virtual void Run() => mAction?.Invoke();
        /// <summary>
        /// Each call starts a new system thread, whereas Java throws IllegalThreadStateException on
        /// a second start. An exception from Run is only written to standard error, while on
        /// Android an uncaught exception in a thread ends the app by default.
        /// </summary>
        public void Start()
        {
            mThread = new System.Threading.Thread(() =>
            {
                try { Run(); }
                catch (System.Exception e) { Console.Error.WriteLine("Uncaught exception in Java.Lang.Thread: " + e); }
            }) { IsBackground = true, Name = Name ?? "Thread" };
            mThread.Start();
        }
        public void Join() => mThread?.Join();
        public void Interrupt() => mThread?.Interrupt();
        public bool IsAlive => mThread != null && mThread.IsAlive;
        public static void Sleep(long millis) => System.Threading.Thread.Sleep(TimeSpan.FromMilliseconds(millis));
        /// <summary>
        /// Returns a new, unstarted Thread each time rather than the running one, so its Name is
        /// null and IsAlive is false.
        /// </summary>
        public static Thread CurrentThread() => new Thread();
    }

    public sealed class StringBuffer : Object, ICharSequence
    {
        readonly System.Text.StringBuilder mSb = new System.Text.StringBuilder();
        public StringBuffer() { }
        public StringBuffer(string s) { mSb.Append(s); }
        /// <summary>
        /// A null string appends nothing here, while Java appends the text null. The same holds for
        /// StringBuilder.
        /// </summary>
        public StringBuffer Append(string s) { lock (mSb) mSb.Append(s); return this; }
        public StringBuffer Append(object o) { lock (mSb) mSb.Append(o); return this; }
        public StringBuffer Append(char c) { lock (mSb) mSb.Append(c); return this; }
        public StringBuffer Append(int i) { lock (mSb) mSb.Append(i); return this; }
        public char CharAt(int index) => mSb[index];
        public int Length() => mSb.Length;
        public ICharSequence SubSequenceFormatted(int start, int end) => new String(mSb.ToString(start, end - start));
        public IEnumerator<char> GetEnumerator() => mSb.ToString().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public override string ToString() { lock (mSb) return mSb.ToString(); }
    }

    public sealed class StringBuilder : Object, ICharSequence
    {
        readonly System.Text.StringBuilder mSb = new System.Text.StringBuilder();
        public StringBuilder() { }
        public StringBuilder(string s) { mSb.Append(s); }
        public StringBuilder Append(string s) { mSb.Append(s); return this; }
        public StringBuilder Append(object o) { mSb.Append(o); return this; }
        public StringBuilder Append(char c) { mSb.Append(c); return this; }
        public StringBuilder Append(int i) { mSb.Append(i); return this; }
        public char CharAt(int index) => mSb[index];
        public int Length() => mSb.Length;
        public ICharSequence SubSequenceFormatted(int start, int end) => new String(mSb.ToString(start, end - start));
        public IEnumerator<char> GetEnumerator() => mSb.ToString().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public override string ToString() => mSb.ToString();
    }

    public static class JavaMath
    {
        public static double Sqrt(double a) => System.Math.Sqrt(a);
        public static int Abs(int a) => System.Math.Abs(a);
    }
}

namespace Java.Lang.Reflect
{
    public sealed class Method : Java.Lang.Object
    {
        readonly System.Reflection.MethodInfo mMethod;
        internal Method(System.Reflection.MethodInfo method) { mMethod = method; }
        public string Name => mMethod.Name;
        /// <summary>
        /// Accessible is stored but never checked, so private members are invoked without it being
        /// set, where Java throws IllegalAccessException.
        /// </summary>
        public bool Accessible { get; set; }
        public Java.Lang.Object Invoke(Java.Lang.Object receiver, params Java.Lang.Object[] args)
        {
            var ps = mMethod.GetParameters();
            var values = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
                values[i] = Field.Unbox(args != null && i < args.Length ? args[i] : null, ps[i].ParameterType);
            try
            {
                return Field.Box(mMethod.Invoke(mMethod.IsStatic ? null : receiver, values));
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                // Only the inner exception's message survives, while Java's
                // InvocationTargetException carries the thrown exception itself as its cause.
                throw new InvocationTargetException(e.InnerException?.Message);
            }
        }
    }

    public sealed class Field : Java.Lang.Object
    {
        readonly System.Reflection.FieldInfo mField;
        internal Field(System.Reflection.FieldInfo field) { mField = field; }
        public string Name => mField.Name;
        public bool Accessible { get; set; }
        public Java.Lang.Object Get(Java.Lang.Object obj) => Box(mField.GetValue(mField.IsStatic ? null : obj));
        public void Set(Java.Lang.Object obj, Java.Lang.Object value) => mField.SetValue(mField.IsStatic ? null : obj, Unbox(value, mField.FieldType));

        public static Java.Lang.Object BoxValue(object v) => Box(v);
        internal static Java.Lang.Object Box(object v)
        {
            switch (v)
            {
                case null: return null;
                case Java.Lang.Object o: return o;
                case string s: return new Java.Lang.String(s);
                case bool b: return new Java.Lang.Boolean(b);
                case int i: return new Java.Lang.Integer(i);
                case long l: return new Java.Lang.Long(l);
                case double d: return new Java.Lang.Double(d);
                case float f: return new Java.Lang.Float(f);
                default: return new Android.Runtime.JavaObject(v);
            }
        }

        internal static object Unbox(Java.Lang.Object v, System.Type target)
        {
            if (v == null)
                return null;
            if (target.IsInstanceOfType(v))
                return v;
            switch (v)
            {
                case Java.Lang.String s: return s.ToString();
                case Java.Lang.Boolean b: return b.BooleanValue();
                // Java reflection rejects a Double for an int parameter with
                // IllegalArgumentException. Here Convert.ChangeType converts it, rounding half to
                // even, so 2.5 gives 2 and 2.7 gives 3.
                case Java.Lang.Number n: return Convert.ChangeType(n.DoubleValue(), target);
                case Android.Runtime.JavaObject o: return o.Instance;
            }
            return v;
        }
    }

    public partial class InvocationTargetException : Java.Lang.Exception
    {
        public InvocationTargetException() { }
        public InvocationTargetException(string message) : base(message) { }
    }
}
