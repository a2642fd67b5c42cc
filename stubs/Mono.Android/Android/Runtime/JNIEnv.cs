// Stand-in for Android's Android.Runtime.JNIEnv and its helpers (Mono.Android): there is no JVM, so JNIEnv keeps the
// "Java side" itself: objects live in JavaObjectTable (handles), classes/method ids/field ids are entries of tables
// here, and each call is routed by Java class, method name and signature to a C#-side stand-in registered with
// JNIEnv.RegisterClass(...). Fields without a stand-in are plain per-object storage; static object fields without one
// are stable per-field constants (Java enum values). Calls nobody handles throw Java.Lang.UnsupportedOperationException.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Android.Runtime
{
    /// <summary>One JNI argument.</summary>
    public struct JValue
    {
        public static readonly JValue Zero = new JValue(0L);
        /// <summary>
        /// Unlike Mono.Android's JValue, which is an 8-byte union where every member shares the
        /// same storage, this stub keeps an object handle in Ref apart from the number in Bits and
        /// records the kind. As a result, F and D convert an integer value numerically instead of
        /// reinterpreting its bits, and reading L from a primitive gives IntPtr.Zero.
        /// </summary>
        internal readonly long Bits;
        internal readonly IntPtr Ref;
        internal readonly char Kind;   // Z B C S I J F D L

        public JValue(bool value) { Bits = value ? 1 : 0; Ref = IntPtr.Zero; Kind = 'Z'; }
        public JValue(sbyte value) { Bits = value; Ref = IntPtr.Zero; Kind = 'B'; }
        public JValue(byte value) { Bits = (sbyte)value; Ref = IntPtr.Zero; Kind = 'B'; }
        public JValue(char value) { Bits = value; Ref = IntPtr.Zero; Kind = 'C'; }
        public JValue(short value) { Bits = value; Ref = IntPtr.Zero; Kind = 'S'; }
        public JValue(int value) { Bits = value; Ref = IntPtr.Zero; Kind = 'I'; }
        public JValue(long value) { Bits = value; Ref = IntPtr.Zero; Kind = 'J'; }
        public JValue(float value) { Bits = BitConverter.SingleToInt32Bits(value); Ref = IntPtr.Zero; Kind = 'F'; }
        public JValue(double value) { Bits = BitConverter.DoubleToInt64Bits(value); Ref = IntPtr.Zero; Kind = 'D'; }
        public JValue(IntPtr value) { Bits = 0; Ref = value; Kind = 'L'; }
        public JValue(IJavaObject value) { Bits = 0; Ref = value?.Handle ?? IntPtr.Zero; Kind = 'L'; }

        public bool Z => Bits != 0;
        public sbyte B => (sbyte)Bits;
        public char C => (char)Bits;
        public short S => (short)Bits;
        public int I => (int)Bits;
        public long J => Bits;
        public float F => Kind == 'F' ? BitConverter.Int32BitsToSingle((int)Bits) : Kind == 'D' ? (float)BitConverter.Int64BitsToDouble(Bits) : Bits;
        public double D => Kind == 'D' ? BitConverter.Int64BitsToDouble(Bits) : Kind == 'F' ? BitConverter.Int32BitsToSingle((int)Bits) : Bits;
        public IntPtr L => Ref;
    }

    /// <summary>A call (or field access, or constructor) reaching a Java-side stand-in.</summary>
    public sealed class JniCall
    {
        internal JniCall(IntPtr self, string className, string name, string signature, JValue[] args)
        {
            Self = self; ClassName = className; Name = name; Signature = signature; Args = args ?? new JValue[0];
        }
        /// <summary>The object's handle (IntPtr.Zero for static calls).</summary>
        public IntPtr Self { get; }
        /// <summary>What the handle names: the C# peer (a Java.Lang.Object) or a Java-side value.</summary>
        public object Target => JavaObjectTable.Get(Self);
        /// <summary>Per-object storage on the "Java side" (fields, native state).</summary>
        public IDictionary<string, object> State => JNIEnv.GetInstanceState(Self);
        public string ClassName { get; }
        public string Name { get; }
        public string Signature { get; }
        public JValue[] Args { get; }

        public int Int(int i) => Args[i].I;
        public long Long(int i) => Args[i].J;
        public bool Bool(int i) => Args[i].Z;
        public double Double(int i) => Args[i].D;
        public float Float(int i) => Args[i].F;
        public short Short(int i) => Args[i].S;
        /// <summary>The object an argument names: a peer, a string, an array, or a Java-side value.</summary>
        public object Object(int i) => JavaObjectTable.Get(Args[i].L);
        public T Object<T>(int i) where T : class => JavaObjectTable.Get(Args[i].L) as T;
        public string String(int i) => JavaObjectTable.Get(Args[i].L) is object o ? (o as string ?? o.ToString()) : null;
        public IntPtr Handle(int i) => Args[i].L;

        public override string ToString() => ClassName + "." + Name + Signature;
    }

    /// <summary>The C#-side stand-in of one Java class: handlers for its methods, constructors and fields.</summary>
    public sealed class JavaClassStandIn
    {
        internal readonly Dictionary<string, Func<JniCall, object>> Methods = new Dictionary<string, Func<JniCall, object>>();
        internal readonly Dictionary<string, Func<JniCall, object>> StaticMethods = new Dictionary<string, Func<JniCall, object>>();
        internal readonly Dictionary<string, Func<JniCall, object>> Constructors = new Dictionary<string, Func<JniCall, object>>();
        internal readonly Dictionary<string, Func<JniCall, object>> FieldGetters = new Dictionary<string, Func<JniCall, object>>();
        internal readonly Dictionary<string, Action<JniCall, object>> FieldSetters = new Dictionary<string, Action<JniCall, object>>();
        internal readonly Dictionary<string, Func<JniCall, object>> StaticFields = new Dictionary<string, Func<JniCall, object>>();

        internal JavaClassStandIn(string name) { Name = name; }

        /// <summary>The Java class name with slashes ("com/quarobex/ibscanultimate/IBScan").</summary>
        public string Name { get; }
        /// <summary>The superclass whose stand-in answers what this one doesn't (default java/lang/Object).</summary>
        public string SuperClass { get; set; } = "java/lang/Object";

        static string Key(string name, string sig) => name + (sig ?? "*");

        /// <summary>An instance method; sig null matches any signature. The handler's return value becomes the Java
        /// result (IJavaObject/string/array/primitive/any object).</summary>
        public JavaClassStandIn Method(string name, string sig, Func<JniCall, object> handler) { Methods[Key(name, sig)] = handler; return this; }
        public JavaClassStandIn Method(string name, string sig, Action<JniCall> handler) => Method(name, sig, c => { handler(c); return null; });
        public JavaClassStandIn StaticMethod(string name, string sig, Func<JniCall, object> handler) { StaticMethods[Key(name, sig)] = handler; return this; }
        public JavaClassStandIn StaticMethod(string name, string sig, Action<JniCall> handler) => StaticMethod(name, sig, c => { handler(c); return null; });
        /// <summary>A constructor ("(I)V"); it runs with Self = the new object's handle.</summary>
        public JavaClassStandIn Constructor(string sig, Action<JniCall> handler) { Constructors[sig ?? "*"] = c => { handler(c); return null; }; return this; }
        public JavaClassStandIn Field(string name, Func<JniCall, object> get, Action<JniCall, object> set = null)
        {
            FieldGetters[name] = get;
            if (set != null) FieldSetters[name] = set;
            return this;
        }
        public JavaClassStandIn StaticField(string name, Func<JniCall, object> get) { StaticFields[name] = get; return this; }

        internal Func<JniCall, object> Find(Dictionary<string, Func<JniCall, object>> d, string name, string sig)
            => d.TryGetValue(Key(name, sig), out var h) || d.TryGetValue(Key(name, null), out h) ? h : null;
    }

    public static class JNIEnv
    {
        sealed class ClassEntry
        {
            public string Name;
            public IntPtr Handle;
            public Type ManagedType;
        }

        sealed class MemberId
        {
            public string Class;
            public string Name;
            public string Signature;
            public bool Static;
            public bool Field;
        }

        static readonly object sLock = new object();
        static readonly Dictionary<string, ClassEntry> sClassesByName = new Dictionary<string, ClassEntry>();
        static readonly Dictionary<IntPtr, ClassEntry> sClassesByHandle = new Dictionary<IntPtr, ClassEntry>();
        static readonly Dictionary<string, IntPtr> sMemberIds = new Dictionary<string, IntPtr>();
        static readonly Dictionary<IntPtr, MemberId> sMembers = new Dictionary<IntPtr, MemberId>();
        static readonly Dictionary<string, JavaClassStandIn> sStandIns = new Dictionary<string, JavaClassStandIn>();
        static readonly Dictionary<IntPtr, Dictionary<string, object>> sStates = new Dictionary<IntPtr, Dictionary<string, object>>();
        static readonly Dictionary<IntPtr, string> sObjectClasses = new Dictionary<IntPtr, string>();
        static readonly Dictionary<string, IntPtr> sStaticConstants = new Dictionary<string, IntPtr>();
        static long sNextId = 0x7000_0000;

        /// <summary>
        /// Mono.Android's JNIEnv.Handle gives the JNIEnv pointer of the current thread; this stub
        /// always gives IntPtr.Zero, as there is no JVM environment behind it.
        /// </summary>
        public static IntPtr Handle => IntPtr.Zero;

        // ============ stand-in registry ============
        /// <summary>Gets (or creates) the stand-in of a Java class ("com/x/Y" or "com.x.Y") to register handlers on.</summary>
        public static JavaClassStandIn RegisterClass(string javaClass)
        {
            var n = Slashed(javaClass);
            lock (sLock)
            {
                if (!sStandIns.TryGetValue(n, out var s))
                    sStandIns[n] = s = new JavaClassStandIn(n);
                return s;
            }
        }

        public static bool IsClassRegistered(string javaClass) { lock (sLock) return sStandIns.ContainsKey(Slashed(javaClass)); }

        static JavaClassStandIn StandIn(string n) { lock (sLock) return sStandIns.TryGetValue(n, out var s) ? s : null; }

        static string Slashed(string n) => n?.Replace('.', '/');

        /// <summary>The per-object Java-side storage of a handle.</summary>
        public static IDictionary<string, object> GetInstanceState(IntPtr handle)
        {
            lock (sLock)
            {
                if (!sStates.TryGetValue(handle, out var d))
                    sStates[handle] = d = new Dictionary<string, object>();
                return d;
            }
        }

        /// <summary>Makes a Java-side object of a class (for stand-ins returning new objects); its handle is returned.</summary>
        public static IntPtr NewJavaObject(string javaClass, object value = null)
        {
            var h = JavaObjectTable.Add(value ?? new JavaSideObject(Slashed(javaClass)));
            lock (sLock) sObjectClasses[h] = Slashed(javaClass);
            return h;
        }

        /// <summary>A Java-side object with no C# peer yet (its class and fields live in JNIEnv).</summary>
        public sealed class JavaSideObject
        {
            public JavaSideObject(string javaClass) { JavaClass = javaClass; }
            public string JavaClass { get; }
            public override string ToString() => JavaClass + "@java";
        }

        // ============ classes ============
        internal static string GetJniName(Type t)
        {
            for (var x = t; x != null; x = x.BaseType)
            {
                var r = x.GetCustomAttribute<RegisterAttribute>(false);
                if (r != null && x == t) return r.Name;
                if (r != null) break;
            }
            return t.FullName?.Replace('.', '/').Replace('+', '$');
        }

        static ClassEntry Class(string name, Type managed = null)
        {
            name = Slashed(name);
            lock (sLock)
            {
                if (!sClassesByName.TryGetValue(name, out var e))
                {
                    e = new ClassEntry { Name = name, Handle = JavaObjectTable.Add(new JavaSideObject("java/lang/Class")), ManagedType = managed };
                    sClassesByName[name] = e;
                    sClassesByHandle[e.Handle] = e;
                }
                if (e.ManagedType == null && managed != null) e.ManagedType = managed;
                return e;
            }
        }

        static string ClassName(IntPtr cls)
        {
            lock (sLock) return sClassesByHandle.TryGetValue(cls, out var e) ? e.Name : null;
        }

        public static IntPtr FindClass(string classname) => Class(classname).Handle;
        public static IntPtr FindClass(Type type) => Class(GetJniName(type), type).Handle;
        public static IntPtr FindClass(string classname, ref IntPtr cachedJniClassHandle)
        {
            if (cachedJniClassHandle == IntPtr.Zero) cachedJniClassHandle = FindClass(classname);
            return cachedJniClassHandle;
        }

        /// <summary>The Java class of an object: recorded at creation, else its peer's [Register] name.</summary>
        public static string GetJavaClassName(IntPtr jobject)
        {
            lock (sLock) if (sObjectClasses.TryGetValue(jobject, out var n)) return n;
            var o = JavaObjectTable.Get(jobject);
            switch (o)
            {
                case null: return null;
                case JavaSideObject j: return j.JavaClass;
                case string _: return "java/lang/String";
                case Java.Lang.Object p: return GetJniName(p.GetType());
                case Java.Lang.Throwable t: return GetJniName(t.GetType());
                case Array a: return "[" + Sig(a.GetType().GetElementType());
                default: return "java/lang/Object";
            }
        }

        static string Sig(Type t)
        {
            if (t == typeof(byte) || t == typeof(sbyte)) return "B";
            if (t == typeof(int)) return "I";
            if (t == typeof(long)) return "J";
            if (t == typeof(short)) return "S";
            if (t == typeof(char)) return "C";
            if (t == typeof(bool)) return "Z";
            if (t == typeof(float)) return "F";
            if (t == typeof(double)) return "D";
            if (t == typeof(string)) return "Ljava/lang/String;";
            return "L" + GetJniName(t) + ";";
        }

        public static IntPtr GetObjectClass(IntPtr jobject) => Class(GetJavaClassName(jobject) ?? "java/lang/Object").Handle;
        public static string GetClassNameFromInstance(IntPtr jobject) => GetJavaClassName(jobject)?.Replace('/', '.');

        public static bool IsInstanceOf(IntPtr obj, IntPtr clazz)
        {
            var target = ClassName(clazz);
            // A null object gives false here, whereas JNI's IsInstanceOf returns true for a null
            // object, because null can be cast to any class.
            if (target == null || obj == IntPtr.Zero) return false;
            if (target == "java/lang/Object") return true;
            for (var c = GetJavaClassName(obj); c != null; c = StandIn(c)?.SuperClass)
            {
                if (c == target) return true;
                if (c == "java/lang/Object") break;
            }
            var o = JavaObjectTable.Get(obj);
            lock (sLock)
                if (sClassesByHandle.TryGetValue(clazz, out var e) && e.ManagedType != null && e.ManagedType.IsInstanceOfType(o)) return true;
            return false;
        }

        public static bool IsSameObject(IntPtr ref1, IntPtr ref2) => ref1 == ref2 || (JavaObjectTable.Get(ref1) is object a && ReferenceEquals(a, JavaObjectTable.Get(ref2)));

        // ============ ids ============
        static IntPtr Id(IntPtr cls, string name, string sig, bool isStatic, bool isField)
        {
            var cn = ClassName(cls) ?? throw new Java.Lang.IllegalArgumentException("not a class handle");
            var key = (isField ? "F" : "M") + (isStatic ? "S" : "I") + cn + "." + name + sig;
            lock (sLock)
            {
                if (!sMemberIds.TryGetValue(key, out var id))
                {
                    id = new IntPtr(sNextId++);
                    sMemberIds[key] = id;
                    sMembers[id] = new MemberId { Class = cn, Name = name, Signature = sig, Static = isStatic, Field = isField };
                }
                return id;
            }
        }

        static MemberId Member(IntPtr id)
        {
            lock (sLock)
                return sMembers.TryGetValue(id, out var m) ? m : throw new Java.Lang.IllegalArgumentException("unknown JNI id 0x" + id.ToString("x"));
        }

        public static IntPtr GetMethodID(IntPtr kls, string name, string signature) => Id(kls, name, signature, false, false);
        public static IntPtr GetStaticMethodID(IntPtr kls, string name, string signature) => Id(kls, name, signature, true, false);
        public static IntPtr GetFieldID(IntPtr kls, string name, string signature) => Id(kls, name, signature, false, true);
        public static IntPtr GetStaticFieldID(IntPtr kls, string name, string signature) => Id(kls, name, signature, true, true);

        // ============ dispatch ============
        static unsafe JValue[] Args(JValue* p, int count)
        {
            var a = new JValue[count];
            for (int i = 0; i < count; i++) a[i] = p[i];
            return a;
        }

        static int ArgCount(string sig)
        {
            if (sig == null) return 0;
            int n = 0, i = sig.IndexOf('(') + 1;
            while (i > 0 && i < sig.Length && sig[i] != ')')
            {
                while (sig[i] == '[') i++;
                if (sig[i] == 'L') i = sig.IndexOf(';', i);
                i++;
                n++;
            }
            return n;
        }

        static object Invoke(IntPtr self, string startClass, MemberId m, JValue[] args, bool nonVirtual)
        {
            // virtual calls start at the object's own class; non-virtual (and static) at the named class
            var cls = !nonVirtual && !m.Static ? (GetJavaClassName(self) ?? startClass) : startClass;
            for (var c = cls; c != null;)
            {
                var s = StandIn(c);
                if (s != null)
                {
                    var h = s.Find(m.Static ? s.StaticMethods : s.Methods, m.Name, m.Signature);
                    if (h != null) return h(new JniCall(self, c, m.Name, m.Signature, args));
                }
                if (c == "java/lang/Object") break;
                c = s?.SuperClass ?? (c == startClass ? "java/lang/Object" : startClass);
            }
            if (!m.Static && m.Name == "toString" && m.Signature == "()Ljava/lang/String;")
                return JavaObjectTable.Get(self)?.ToString();
            if (!m.Static && m.Name == "hashCode" && m.Signature == "()I")
                return JavaObjectTable.Get(self)?.GetHashCode() ?? 0;
            if (!m.Static && m.Name == "equals" && m.Signature == "(Ljava/lang/Object;)Z")
                return IsSameObject(self, args[0].L);
            throw new Java.Lang.UnsupportedOperationException("No Java-side stand-in for " + m.Class + "." + m.Name + m.Signature
                + " (register one with Android.Runtime.JNIEnv.RegisterClass(\"" + m.Class + "\"))");
        }

        static object Call(IntPtr self, IntPtr methodId, JValue[] args, bool nonVirtual = false, IntPtr cls = default)
        {
            var m = Member(methodId);
            var start = cls != IntPtr.Zero ? ClassName(cls) ?? m.Class : m.Class;
            return Invoke(self, start, m, args, nonVirtual);
        }

        /// <summary>A stand-in's result as a JNI handle.</summary>
        public static IntPtr ToJniHandle(object value)
        {
            switch (value)
            {
                case null: return IntPtr.Zero;
                case IntPtr p: return p;
                case IJavaObject j: return j.Handle;
                default: return JavaObjectTable.Add(value);
            }
        }

        static T Prim<T>(object v)
        {
            if (v == null) return default;
            if (v is T t) return t;
            if (typeof(T) == typeof(bool)) return (T)(object)Convert.ToBoolean(v);
            return (T)Convert.ChangeType(v, typeof(T));
        }

        public static unsafe void CallVoidMethod(IntPtr jobject, IntPtr jmethod) => Call(jobject, jmethod, new JValue[0]);
        public static unsafe void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Call(jobject, jmethod, Args(parms, ArgCount(Member(jmethod).Signature)));
        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) => Call(jobject, jmethod, parms);
        public static unsafe int CallIntMethod(IntPtr jobject, IntPtr jmethod) => Prim<int>(Call(jobject, jmethod, new JValue[0]));
        public static unsafe int CallIntMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Prim<int>(Call(jobject, jmethod, Args(parms, ArgCount(Member(jmethod).Signature))));
        public static int CallIntMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) => Prim<int>(Call(jobject, jmethod, parms));
        public static unsafe long CallLongMethod(IntPtr jobject, IntPtr jmethod) => Prim<long>(Call(jobject, jmethod, new JValue[0]));
        public static unsafe long CallLongMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Prim<long>(Call(jobject, jmethod, Args(parms, ArgCount(Member(jmethod).Signature))));
        public static long CallLongMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) => Prim<long>(Call(jobject, jmethod, parms));
        public static unsafe bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod) => Prim<bool>(Call(jobject, jmethod, new JValue[0]));
        public static unsafe bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Prim<bool>(Call(jobject, jmethod, Args(parms, ArgCount(Member(jmethod).Signature))));
        public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) => Prim<bool>(Call(jobject, jmethod, parms));
        public static unsafe float CallFloatMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Prim<float>(Call(jobject, jmethod, Args(parms, ArgCount(Member(jmethod).Signature))));
        public static float CallFloatMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) => Prim<float>(Call(jobject, jmethod, parms));
        public static unsafe double CallDoubleMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Prim<double>(Call(jobject, jmethod, Args(parms, ArgCount(Member(jmethod).Signature))));
        public static double CallDoubleMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) => Prim<double>(Call(jobject, jmethod, parms));
        public static unsafe short CallShortMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Prim<short>(Call(jobject, jmethod, Args(parms, ArgCount(Member(jmethod).Signature))));
        public static unsafe IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod) => ToJniHandle(Call(jobject, jmethod, new JValue[0]));
        public static unsafe IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => ToJniHandle(Call(jobject, jmethod, Args(parms, ArgCount(Member(jmethod).Signature))));
        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) => ToJniHandle(Call(jobject, jmethod, parms));

        public static unsafe void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => Call(jobject, jmethod, new JValue[0], true, jclass);
        public static unsafe void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Call(jobject, jmethod, Args(parms, ArgCount(Member(jmethod).Signature)), true, jclass);
        public static void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) => Call(jobject, jmethod, parms, true, jclass);
        public static unsafe int CallNonvirtualIntMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => Prim<int>(Call(jobject, jmethod, new JValue[0], true, jclass));
        public static unsafe int CallNonvirtualIntMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Prim<int>(Call(jobject, jmethod, Args(parms, ArgCount(Member(jmethod).Signature)), true, jclass));
        public static int CallNonvirtualIntMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) => Prim<int>(Call(jobject, jmethod, parms, true, jclass));
        public static unsafe long CallNonvirtualLongMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => Prim<long>(Call(jobject, jmethod, new JValue[0], true, jclass));
        public static unsafe long CallNonvirtualLongMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Prim<long>(Call(jobject, jmethod, Args(parms, ArgCount(Member(jmethod).Signature)), true, jclass));
        public static unsafe bool CallNonvirtualBooleanMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => Prim<bool>(Call(jobject, jmethod, new JValue[0], true, jclass));
        public static unsafe bool CallNonvirtualBooleanMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Prim<bool>(Call(jobject, jmethod, Args(parms, ArgCount(Member(jmethod).Signature)), true, jclass));
        public static unsafe float CallNonvirtualFloatMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Prim<float>(Call(jobject, jmethod, Args(parms, ArgCount(Member(jmethod).Signature)), true, jclass));
        public static unsafe double CallNonvirtualDoubleMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Prim<double>(Call(jobject, jmethod, Args(parms, ArgCount(Member(jmethod).Signature)), true, jclass));
        public static unsafe IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => ToJniHandle(Call(jobject, jmethod, new JValue[0], true, jclass));
        public static unsafe IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => ToJniHandle(Call(jobject, jmethod, Args(parms, ArgCount(Member(jmethod).Signature)), true, jclass));
        public static IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) => ToJniHandle(Call(jobject, jmethod, parms, true, jclass));

        public static unsafe void CallStaticVoidMethod(IntPtr jclass, IntPtr jmethod) => Call(IntPtr.Zero, jmethod, new JValue[0], true, jclass);
        public static unsafe void CallStaticVoidMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) => Call(IntPtr.Zero, jmethod, Args(parms, ArgCount(Member(jmethod).Signature)), true, jclass);
        public static void CallStaticVoidMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms) => Call(IntPtr.Zero, jmethod, parms, true, jclass);
        public static unsafe int CallStaticIntMethod(IntPtr jclass, IntPtr jmethod) => Prim<int>(Call(IntPtr.Zero, jmethod, new JValue[0], true, jclass));
        public static unsafe int CallStaticIntMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) => Prim<int>(Call(IntPtr.Zero, jmethod, Args(parms, ArgCount(Member(jmethod).Signature)), true, jclass));
        public static int CallStaticIntMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms) => Prim<int>(Call(IntPtr.Zero, jmethod, parms, true, jclass));
        public static unsafe long CallStaticLongMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) => Prim<long>(Call(IntPtr.Zero, jmethod, Args(parms, ArgCount(Member(jmethod).Signature)), true, jclass));
        public static unsafe bool CallStaticBooleanMethod(IntPtr jclass, IntPtr jmethod) => Prim<bool>(Call(IntPtr.Zero, jmethod, new JValue[0], true, jclass));
        public static unsafe bool CallStaticBooleanMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) => Prim<bool>(Call(IntPtr.Zero, jmethod, Args(parms, ArgCount(Member(jmethod).Signature)), true, jclass));
        public static bool CallStaticBooleanMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms) => Prim<bool>(Call(IntPtr.Zero, jmethod, parms, true, jclass));
        public static unsafe IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod) => ToJniHandle(Call(IntPtr.Zero, jmethod, new JValue[0], true, jclass));
        public static unsafe IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) => ToJniHandle(Call(IntPtr.Zero, jmethod, Args(parms, ArgCount(Member(jmethod).Signature)), true, jclass));
        public static IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms) => ToJniHandle(Call(IntPtr.Zero, jmethod, parms, true, jclass));

        public static bool CallNonvirtualBooleanMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) => Prim<bool>(Call(jobject, jmethod, parms, true, jclass));
        public static long CallNonvirtualLongMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) => Prim<long>(Call(jobject, jmethod, parms, true, jclass));
        public static float CallNonvirtualFloatMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) => Prim<float>(Call(jobject, jmethod, parms, true, jclass));
        public static double CallNonvirtualDoubleMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) => Prim<double>(Call(jobject, jmethod, parms, true, jclass));
        public static short CallNonvirtualShortMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) => Prim<short>(Call(jobject, jmethod, parms, true, jclass));
        public static short CallShortMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) => Prim<short>(Call(jobject, jmethod, parms));
        public static long CallStaticLongMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms) => Prim<long>(Call(IntPtr.Zero, jmethod, parms, true, jclass));
        public static float CallStaticFloatMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms) => Prim<float>(Call(IntPtr.Zero, jmethod, parms, true, jclass));
        public static double CallStaticDoubleMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms) => Prim<double>(Call(IntPtr.Zero, jmethod, parms, true, jclass));

        // ============ fields ============
        static object GetFieldValue(IntPtr obj, IntPtr fieldId)
        {
            var f = Member(fieldId);
            if (f.Static)
            {
                for (var c = f.Class; c != null;)
                {
                    var s = StandIn(c);
                    if (s != null && s.StaticFields.TryGetValue(f.Name, out var g)) return g(new JniCall(IntPtr.Zero, c, f.Name, f.Signature, null));
                    if (s == null || c == "java/lang/Object") break;
                    c = s.SuperClass;
                }
                var key = f.Class + "." + f.Name;
                lock (sLock)
                {
                    if (GetInstanceState(IntPtr.Zero).TryGetValue(key, out var stored)) return stored;
                    if (f.Signature.StartsWith("L") || f.Signature.StartsWith("["))
                    {
                        // a static constant (Java enum value or singleton): one stable object per field
                        if (!sStaticConstants.TryGetValue(key, out var h))
                        {
                            var cls = f.Signature.StartsWith("L") ? f.Signature.Substring(1, f.Signature.Length - 2) : "java/lang/Object";
                            h = JavaObjectTable.Add(new JavaSideObject(cls));
                            sObjectClasses[h] = cls;
                            GetInstanceState(h)["name"] = f.Name;
                            sStaticConstants[key] = h;
                        }
                        return h;
                    }
                }
                return null;
            }
            for (var c = GetJavaClassName(obj) ?? f.Class; c != null;)
            {
                var s = StandIn(c);
                if (s != null && s.FieldGetters.TryGetValue(f.Name, out var g)) return g(new JniCall(obj, c, f.Name, f.Signature, null));
                if (s == null || c == "java/lang/Object") break;
                c = s.SuperClass;
            }
            lock (sLock) return GetInstanceState(obj).TryGetValue(f.Name, out var v) ? v : null;
        }

        static void SetFieldValue(IntPtr obj, IntPtr fieldId, object value)
        {
            var f = Member(fieldId);
            if (!f.Static)
            {
                for (var c = GetJavaClassName(obj) ?? f.Class; c != null;)
                {
                    var s = StandIn(c);
                    if (s != null && s.FieldSetters.TryGetValue(f.Name, out var set)) { set(new JniCall(obj, c, f.Name, f.Signature, null), value); return; }
                    if (s == null || c == "java/lang/Object") break;
                    c = s.SuperClass;
                }
            }
            lock (sLock)
            {
                if (f.Static) GetInstanceState(IntPtr.Zero)[f.Class + "." + f.Name] = value;
                else GetInstanceState(obj)[f.Name] = value;
            }
        }

        public static int GetIntField(IntPtr jobject, IntPtr jfieldID) => Prim<int>(GetFieldValue(jobject, jfieldID));
        public static long GetLongField(IntPtr jobject, IntPtr jfieldID) => Prim<long>(GetFieldValue(jobject, jfieldID));
        public static short GetShortField(IntPtr jobject, IntPtr jfieldID) => Prim<short>(GetFieldValue(jobject, jfieldID));
        public static sbyte GetByteField(IntPtr jobject, IntPtr jfieldID) => Prim<sbyte>(GetFieldValue(jobject, jfieldID));
        public static char GetCharField(IntPtr jobject, IntPtr jfieldID) => Prim<char>(GetFieldValue(jobject, jfieldID));
        public static bool GetBooleanField(IntPtr jobject, IntPtr jfieldID) => Prim<bool>(GetFieldValue(jobject, jfieldID));
        public static float GetFloatField(IntPtr jobject, IntPtr jfieldID) => Prim<float>(GetFieldValue(jobject, jfieldID));
        public static double GetDoubleField(IntPtr jobject, IntPtr jfieldID) => Prim<double>(GetFieldValue(jobject, jfieldID));
        public static IntPtr GetObjectField(IntPtr jobject, IntPtr jfieldID) => ToJniHandle(GetFieldValue(jobject, jfieldID));

        public static IntPtr GetStaticObjectField(IntPtr jclass, IntPtr jfieldID) => ToJniHandle(GetFieldValue(IntPtr.Zero, jfieldID));
        public static int GetStaticIntField(IntPtr jclass, IntPtr jfieldID) => Prim<int>(GetFieldValue(IntPtr.Zero, jfieldID));
        public static long GetStaticLongField(IntPtr jclass, IntPtr jfieldID) => Prim<long>(GetFieldValue(IntPtr.Zero, jfieldID));
        public static bool GetStaticBooleanField(IntPtr jclass, IntPtr jfieldID) => Prim<bool>(GetFieldValue(IntPtr.Zero, jfieldID));

        public static void SetField(IntPtr jobject, IntPtr jfieldID, int val) => SetFieldValue(jobject, jfieldID, val);
        public static void SetField(IntPtr jobject, IntPtr jfieldID, long val) => SetFieldValue(jobject, jfieldID, val);
        public static void SetField(IntPtr jobject, IntPtr jfieldID, short val) => SetFieldValue(jobject, jfieldID, val);
        public static void SetField(IntPtr jobject, IntPtr jfieldID, sbyte val) => SetFieldValue(jobject, jfieldID, val);
        public static void SetField(IntPtr jobject, IntPtr jfieldID, char val) => SetFieldValue(jobject, jfieldID, val);
        public static void SetField(IntPtr jobject, IntPtr jfieldID, bool val) => SetFieldValue(jobject, jfieldID, val);
        public static void SetField(IntPtr jobject, IntPtr jfieldID, float val) => SetFieldValue(jobject, jfieldID, val);
        public static void SetField(IntPtr jobject, IntPtr jfieldID, double val) => SetFieldValue(jobject, jfieldID, val);
        public static void SetField(IntPtr jobject, IntPtr jfieldID, IntPtr val) => SetFieldValue(jobject, jfieldID, val == IntPtr.Zero ? null : JavaObjectTable.Get(val));
        public static void SetStaticField(IntPtr jclass, IntPtr jfieldID, int val) => SetFieldValue(IntPtr.Zero, jfieldID, val);
        public static void SetStaticField(IntPtr jclass, IntPtr jfieldID, IntPtr val) => SetFieldValue(IntPtr.Zero, jfieldID, JavaObjectTable.Get(val));

        // ============ objects ============
        public static IntPtr StartCreateInstance(Type type, string jniCtorSignature, params JValue[] constructorParameters)
            => StartCreateInstance(GetJniName(type), jniCtorSignature, constructorParameters);

        public static unsafe IntPtr StartCreateInstance(Type type, string jniCtorSignature, JValue* constructorParameters)
            => StartCreateInstance(GetJniName(type), jniCtorSignature);

        public static IntPtr StartCreateInstance(string jniClassName, string jniCtorSignature, params JValue[] constructorParameters)
            => NewJavaObject(jniClassName);

        public static IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters)
            => NewJavaObject(ClassName(jclass));

        public static unsafe IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, JValue* constructorParameters)
            => NewJavaObject(ClassName(jclass));

        static void RunConstructor(IntPtr instance, string cls, string sig, JValue[] args)
        {
            for (var c = cls; c != null;)
            {
                var s = StandIn(c);
                if (s != null)
                {
                    var h = s.Constructors.TryGetValue(sig, out var x) ? x : s.Constructors.TryGetValue("*", out x) ? x : null;
                    if (h != null) { h(new JniCall(instance, c, "<init>", sig, args)); return; }
                }
                if (s == null || c == "java/lang/Object") break;
                c = s.SuperClass;
            }
            // an object whose class has no stand-in constructor: a plain Java object (fields as storage) — only for
            // the no-argument constructor; anything else needs the class's stand-in
            if (sig != "()V" && StandIn(cls) == null && !cls.StartsWith("java/") && !cls.StartsWith("android/") && !IsManagedClass(cls))
                throw new Java.Lang.UnsupportedOperationException("No Java-side stand-in for " + cls + ".<init>" + sig);
        }

        static bool IsManagedClass(string cls) { lock (sLock) return sClassesByName.TryGetValue(cls, out var e) && e.ManagedType != null; }

        public static void FinishCreateInstance(IntPtr instance, string jniCtorSignature, params JValue[] constructorParameters)
            => RunConstructor(instance, GetJavaClassName(instance), jniCtorSignature, constructorParameters);

        public static unsafe void FinishCreateInstance(IntPtr instance, string jniCtorSignature, JValue* constructorParameters)
            => RunConstructor(instance, GetJavaClassName(instance), jniCtorSignature, Args(constructorParameters, ArgCount(jniCtorSignature)));

        public static void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters)
        {
            var m = Member(constructorId);
            RunConstructor(instance, m.Class, m.Signature, constructorParameters);
        }

        public static unsafe void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* constructorParameters)
        {
            var m = Member(constructorId);
            RunConstructor(instance, m.Class, m.Signature, Args(constructorParameters, ArgCount(m.Signature)));
        }

        public static IntPtr NewObject(IntPtr jclass, IntPtr jmethod, params JValue[] parms)
        {
            var h = NewJavaObject(ClassName(jclass));
            var m = Member(jmethod);
            RunConstructor(h, m.Class, m.Signature, parms);
            return h;
        }

        public static IntPtr AllocObject(string jniClassName) => NewJavaObject(jniClassName);

        // ============ references ============
        public static IntPtr NewGlobalRef(IntPtr jobject) => jobject;
        /// <summary>
        /// Like NewGlobalRef just above, this returns the same handle instead of a new reference as
        /// JNI does, so both references compare equal and share one table entry.
        /// </summary>
        public static IntPtr NewLocalRef(IntPtr jobject) => jobject;
        /// <summary>
        /// These do nothing in the stub, so the handle stays usable afterwards; in Mono.Android the
        /// reference is freed and must not be used again.
        /// </summary>
        public static void DeleteGlobalRef(IntPtr jobject) { }
        public static void DeleteWeakGlobalRef(IntPtr jobject) { }

        /// <summary>Frees a local reference: a temporary Java-side value (string, array) leaves the table; peers stay.</summary>
        public static void DeleteLocalRef(IntPtr jobject)
        {
            var o = JavaObjectTable.Get(jobject);
            if (o is string || (o is Array && !IsPinned(jobject)))
            {
                JavaObjectTable.Remove(jobject);
                lock (sLock) { sStates.Remove(jobject); sObjectClasses.Remove(jobject); }
            }
        }

        static readonly HashSet<IntPtr> sPinned = new HashSet<IntPtr>();
        static bool IsPinned(IntPtr h) { lock (sLock) return sPinned.Contains(h); }
        /// <summary>Keeps a Java-side array alive beyond DeleteLocalRef (a stand-in that stores the handle).</summary>
        public static void Pin(IntPtr h) { lock (sLock) sPinned.Add(h); }

        public static IntPtr ToLocalJniHandle(IJavaObject value) => value?.Handle ?? IntPtr.Zero;
        public static IntPtr ToJniHandle(IJavaObject value) => value?.Handle ?? IntPtr.Zero;

        // ============ strings ============
        public static IntPtr NewString(string text) => text == null ? IntPtr.Zero : JavaObjectTable.Add(text);
        public static IntPtr NewString(Java.Lang.ICharSequence text) => NewString(text?.ToString());

        public static string GetString(IntPtr value, JniHandleOwnership transfer)
        {
            if (value == IntPtr.Zero) return null;
            var o = JavaObjectTable.Get(value);
            var s = o as string ?? o?.ToString();
            // Only TransferLocalRef releases the handle here; TransferGlobalRef is ignored,
            // whereas Mono.Android deletes the global reference it was given ownership of.
            if (transfer == JniHandleOwnership.TransferLocalRef) DeleteLocalRef(value);
            return s;
        }

        public static Java.Lang.ICharSequence GetCharSequence(IntPtr value, JniHandleOwnership transfer)
            => GetString(value, transfer) is string s ? new Java.Lang.String(s) : null;

        // ============ arrays ============
        static IntPtr NewArrayOf(Array a) => a == null ? IntPtr.Zero : JavaObjectTable.Add(a.Clone());

        public static IntPtr NewArray(byte[] array) => NewArrayOf(array);
        public static IntPtr NewArray(sbyte[] array) => NewArrayOf(array);
        public static IntPtr NewArray(int[] array) => NewArrayOf(array);
        public static IntPtr NewArray(long[] array) => NewArrayOf(array);
        public static IntPtr NewArray(short[] array) => NewArrayOf(array);
        public static IntPtr NewArray(char[] array) => NewArrayOf(array);
        public static IntPtr NewArray(bool[] array) => NewArrayOf(array);
        public static IntPtr NewArray(float[] array) => NewArrayOf(array);
        public static IntPtr NewArray(double[] array) => NewArrayOf(array);
        public static IntPtr NewArray(string[] array) => NewArrayOf(array);
        public static IntPtr NewArray<T>(T[] array) where T : IJavaObject => array == null ? IntPtr.Zero : JavaObjectTable.Add(array.Cast<object>().ToArray());
        public static IntPtr NewArray(IJavaObject[] array) => array == null ? IntPtr.Zero : JavaObjectTable.Add(array.Cast<object>().ToArray());
        public static IntPtr NewArray(Array array, Type elementType) => NewArrayOf(array);
        public static IntPtr NewArray(int[][] array) => NewArrayOf(array);
        public static IntPtr NewArray(byte[][] array) => NewArrayOf(array);

        public static int GetArrayLength(IntPtr array_ptr) => (JavaObjectTable.Get(array_ptr) as Array)?.Length ?? 0;

        static Array JavaArray(IntPtr h) => h == IntPtr.Zero ? null : JavaObjectTable.Get(h) as Array ?? throw new Java.Lang.IllegalArgumentException("not a Java array handle");

        static void CopyInto(Array src, Array dest)
        {
            if (src == null || dest == null) return;
            var n = Math.Min(src.Length, dest.Length);
            if (src.GetType() == dest.GetType()) { Array.Copy(src, dest, n); return; }
            var et = dest.GetType().GetElementType();
            for (int i = 0; i < n; i++) dest.SetValue(ConvertElement(src.GetValue(i), et), i);
        }

        static object ConvertElement(object v, Type et)
        {
            if (v == null) return null;
            if (et.IsInstanceOfType(v)) return v;
            if (et.IsPrimitive)
            {
                if (et == typeof(byte) && v is sbyte sb) return unchecked((byte)sb);
                if (et == typeof(sbyte) && v is byte b) return unchecked((sbyte)b);
                return Convert.ChangeType(v, et);
            }
            if (et == typeof(string)) return v as string ?? v.ToString();
            if (typeof(IJavaObject).IsAssignableFrom(et))
            {
                var h = v is IJavaObject j ? j.Handle : ToJniHandle(v);
                return Java.Lang.Object.GetObject(h, JniHandleOwnership.DoNotTransfer, et);
            }
            if (et.IsArray && v is Array a)
            {
                var r = Array.CreateInstance(et.GetElementType(), a.Length);
                CopyInto(a, r);
                return r;
            }
            return v;
        }

        public static void CopyArray(IntPtr src, byte[] dest) => CopyInto(JavaArray(src), dest);
        public static void CopyArray(IntPtr src, sbyte[] dest) => CopyInto(JavaArray(src), dest);
        public static void CopyArray(IntPtr src, int[] dest) => CopyInto(JavaArray(src), dest);
        public static void CopyArray(IntPtr src, long[] dest) => CopyInto(JavaArray(src), dest);
        public static void CopyArray(IntPtr src, short[] dest) => CopyInto(JavaArray(src), dest);
        public static void CopyArray(IntPtr src, char[] dest) => CopyInto(JavaArray(src), dest);
        public static void CopyArray(IntPtr src, bool[] dest) => CopyInto(JavaArray(src), dest);
        public static void CopyArray(IntPtr src, float[] dest) => CopyInto(JavaArray(src), dest);
        public static void CopyArray(IntPtr src, double[] dest) => CopyInto(JavaArray(src), dest);
        public static void CopyArray(IntPtr src, string[] dest) => CopyInto(JavaArray(src), dest);
        public static void CopyArray<T>(IntPtr src, T[] dest) where T : IJavaObject => CopyInto(JavaArray(src), dest);
        public static void CopyArray(IntPtr src, Array dest, Type elementType) => CopyInto(JavaArray(src), dest);

        public static void CopyArray(byte[] src, IntPtr dest) => CopyInto(src, JavaArray(dest));
        public static void CopyArray(sbyte[] src, IntPtr dest) => CopyInto(src, JavaArray(dest));
        public static void CopyArray(int[] src, IntPtr dest) => CopyInto(src, JavaArray(dest));
        public static void CopyArray(long[] src, IntPtr dest) => CopyInto(src, JavaArray(dest));
        public static void CopyArray(short[] src, IntPtr dest) => CopyInto(src, JavaArray(dest));
        public static void CopyArray(char[] src, IntPtr dest) => CopyInto(src, JavaArray(dest));
        public static void CopyArray(bool[] src, IntPtr dest) => CopyInto(src, JavaArray(dest));
        public static void CopyArray(float[] src, IntPtr dest) => CopyInto(src, JavaArray(dest));
        public static void CopyArray(double[] src, IntPtr dest) => CopyInto(src, JavaArray(dest));
        public static void CopyArray(string[] src, IntPtr dest) => CopyInto(src, JavaArray(dest));
        public static void CopyArray<T>(T[] src, IntPtr dest) where T : IJavaObject
        {
            var d = JavaArray(dest);
            if (src == null || d == null) return;
            for (int i = 0; i < Math.Min(src.Length, d.Length); i++) d.SetValue(src[i], i);
        }
        public static void CopyArray(Array src, Type elementType, IntPtr dest) => CopyInto(src, JavaArray(dest));

        /// <summary>A managed copy of a Java array, elements converted to elementType.</summary>
        public static Array GetArray(IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
        {
            var src = JavaArray(array_ptr);
            if (src == null) return null;
            var et = element_type ?? src.GetType().GetElementType();
            var r = Array.CreateInstance(et, src.Length);
            CopyInto(src, r);
            if (transfer == JniHandleOwnership.TransferLocalRef) DeleteLocalRef(array_ptr);
            return r;
        }

        public static T[] GetArray<T>(IntPtr array_ptr) => (T[])GetArray(array_ptr, JniHandleOwnership.DoNotTransfer, typeof(T));
        public static T[] GetArray<T>(Java.Lang.Object[] array) => array?.Select(o => (T)ConvertElement(o, typeof(T))).ToArray();
        /// <summary>
        /// element_types is ignored in this stub and every element is converted to
        /// Java.Lang.Object; Mono.Android uses the given types to choose the managed type of each
        /// element.
        /// </summary>
        public static Java.Lang.Object[] GetObjectArray(IntPtr array_ptr, Type[] element_types)
            => (Java.Lang.Object[])GetArray(array_ptr, JniHandleOwnership.DoNotTransfer, typeof(Java.Lang.Object));

        public static IntPtr GetObjectArrayElement(IntPtr array_ptr, int index) => ToJniHandle(JavaArray(array_ptr).GetValue(index));
        public static void SetObjectArrayElement(IntPtr array_ptr, int index, IntPtr value) => JavaArray(array_ptr).SetValue(JavaObjectTable.Get(value), index);

        // ============ exceptions ============
        public static void Throw(IntPtr obj) { if (JavaObjectTable.Get(obj) is Exception e) throw e; }
        /// <summary>
        /// Always IntPtr.Zero here, because failures in this stub are thrown as C# exceptions at
        /// the call, as Invoke does. In JNI, a Java exception stays pending until ExceptionOccurred
        /// reports it and ExceptionClear, a no-op here, clears it.
        /// </summary>
        public static IntPtr ExceptionOccurred() => IntPtr.Zero;
        public static void ExceptionClear() { }
    }

    /// <summary>Xamarin's marshalling wrapper for callbacks from Java: here the delegate itself (calls are direct).</summary>
    public static class JNINativeWrapper
    {
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }

    /// <summary>A C# list view onto a Java-side array (JavaArray&lt;T&gt;.FromJniHandle): reads and writes go to the array.</summary>
    public sealed class JavaArray<T> : Java.Lang.Object, IList<T>
    {
        readonly Array mArray;

        JavaArray(IntPtr handle) : base(handle, JniHandleOwnership.DoNotTransfer, false)
        {
            mArray = JavaObjectTable.Get(handle) as Array ?? Array.CreateInstance(typeof(T), 0);
        }

        public JavaArray(IList<T> items) : base(JavaObjectTable.Add(items.ToArray()), JniHandleOwnership.DoNotTransfer, false)
        {
            mArray = (Array)JavaObjectTable.Get(Handle);
        }

        /// <summary>
        /// The transfer argument is ignored, so a handle passed with TransferLocalRef or
        /// TransferGlobalRef is not released here as Mono.Android would do after taking ownership.
        /// </summary>
        public static JavaArray<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => handle == IntPtr.Zero ? null : new JavaArray<T>(handle);
        public static IntPtr ToLocalJniHandle(IList<T> value)
        {
            if (value == null) return IntPtr.Zero;
            if (value is JavaArray<T> ja) return ja.Handle;
            return JavaObjectTable.Add(value.ToArray());
        }

        T Conv(object v) => v is T t ? t : v == null ? default : (T)Convert.ChangeType(v is sbyte sb && typeof(T) == typeof(byte) ? unchecked((byte)sb) : v, typeof(T));

        public T this[int index] { get => Conv(mArray.GetValue(index)); set => mArray.SetValue(Convert.ChangeType(value, mArray.GetType().GetElementType()), index); }
        public int Count => mArray.Length;
        public bool IsReadOnly => false;
        public void Add(T item) => throw new NotSupportedException("Java arrays have a fixed size");
        public void Clear() => throw new NotSupportedException("Java arrays have a fixed size");
        public bool Contains(T item) => IndexOf(item) >= 0;
        public void CopyTo(T[] array, int arrayIndex) { for (int i = 0; i < Count; i++) array[arrayIndex + i] = this[i]; }
        public IEnumerator<T> GetEnumerator() { for (int i = 0; i < Count; i++) yield return this[i]; }
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public int IndexOf(T item) { for (int i = 0; i < Count; i++) if (Equals(this[i], item)) return i; return -1; }
        public void Insert(int index, T item) => throw new NotSupportedException("Java arrays have a fixed size");
        public bool Remove(T item) => throw new NotSupportedException("Java arrays have a fixed size");
        public void RemoveAt(int index) => throw new NotSupportedException("Java arrays have a fixed size");
    }

    /// <summary>A java.util.ArrayList as a C# list.</summary>
    [Register("java/util/ArrayList", DoNotGenerateAcw = true)]
    public class JavaList : Java.Lang.Object, IList
    {
        /// <summary>
        /// Items live only in this managed list; Mono.Android's JavaList forwards each operation
        /// over JNI to a Java ArrayList. The handle of this peer therefore does not carry the items
        /// to Java-side code.
        /// </summary>
        protected readonly List<object> mItems = new List<object>();
        public JavaList() { }
        public JavaList(IEnumerable items) { foreach (var i in items) mItems.Add(i); }
        public object this[int index] { get => mItems[index]; set => mItems[index] = value; }
        public bool IsFixedSize => false;
        public bool IsReadOnly => false;
        public int Count => mItems.Count;
        public bool IsSynchronized => false;
        public object SyncRoot => mItems;
        public int Add(object value) { mItems.Add(value); return mItems.Count - 1; }
        public void Clear() => mItems.Clear();
        public bool Contains(object value) => mItems.Contains(value);
        public void CopyTo(Array array, int index) => ((ICollection)mItems).CopyTo(array, index);
        public IEnumerator GetEnumerator() => mItems.GetEnumerator();
        public int IndexOf(object value) => mItems.IndexOf(value);
        public void Insert(int index, object value) => mItems.Insert(index, value);
        public void Remove(object value) => mItems.Remove(value);
        public void RemoveAt(int index) => mItems.RemoveAt(index);
        public int Size() => mItems.Count;
    }

    public class JavaList<T> : JavaList, IList<T>
    {
        public JavaList() { }
        public JavaList(IEnumerable<T> items) { foreach (var i in items) mItems.Add(i); }
        public new T this[int index] { get => (T)mItems[index]; set => mItems[index] = value; }
        public void Add(T item) => mItems.Add(item);
        public bool Contains(T item) => mItems.Contains(item);
        public void CopyTo(T[] array, int arrayIndex) { for (int i = 0; i < mItems.Count; i++) array[arrayIndex + i] = (T)mItems[i]; }
        public new IEnumerator<T> GetEnumerator() => mItems.Cast<T>().GetEnumerator();
        public int IndexOf(T item) => mItems.IndexOf(item);
        public void Insert(int index, T item) => mItems.Insert(index, item);
        public bool Remove(T item) => mItems.Remove(item);
        public T Get(int index) => (T)mItems[index];
    }

    /// <summary>A java.util.HashMap as a C# dictionary.</summary>
    [Register("java/util/HashMap", DoNotGenerateAcw = true)]
    public class JavaDictionary<K, V> : Java.Lang.Object, IDictionary<K, V>
    {
        /// <summary>
        /// As with JavaList, entries are kept only in a managed Dictionary; Mono.Android's
        /// JavaDictionary forwards each operation over JNI to a Java HashMap.
        /// </summary>
        readonly Dictionary<K, V> mMap = new Dictionary<K, V>();
        public JavaDictionary() { }
        public JavaDictionary(IDictionary<K, V> items) { foreach (var kv in items) mMap[kv.Key] = kv.Value; }
        public V this[K key] { get => mMap.TryGetValue(key, out var v) ? v : default; set => mMap[key] = value; }
        public ICollection<K> Keys => mMap.Keys;
        public ICollection<V> Values => mMap.Values;
        public int Count => mMap.Count;
        public bool IsReadOnly => false;
        public void Add(K key, V value) => mMap.Add(key, value);
        public void Add(KeyValuePair<K, V> item) => mMap.Add(item.Key, item.Value);
        public void Clear() => mMap.Clear();
        public bool Contains(KeyValuePair<K, V> item) => ((ICollection<KeyValuePair<K, V>>)mMap).Contains(item);
        public bool ContainsKey(K key) => mMap.ContainsKey(key);
        public void CopyTo(KeyValuePair<K, V>[] array, int arrayIndex) => ((ICollection<KeyValuePair<K, V>>)mMap).CopyTo(array, arrayIndex);
        public IEnumerator<KeyValuePair<K, V>> GetEnumerator() => mMap.GetEnumerator();
        public bool Remove(K key) => mMap.Remove(key);
        public bool Remove(KeyValuePair<K, V> item) => ((ICollection<KeyValuePair<K, V>>)mMap).Remove(item);
        public bool TryGetValue(K key, out V value) => mMap.TryGetValue(key, out value);
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A C# object carried as a Java object (what Xamarin's JavaObject wrapper does).</summary>
    public sealed class JavaObject : Java.Lang.Object
    {
        public JavaObject(object instance) { Instance = instance; }
        public object Instance { get; }
        public override string ToString() => Instance?.ToString();
    }

    public static class Extensions
    {
        /// <summary>The object as another bound type: the same peer when it already is one, else a new peer on the same handle.</summary>
        public static TResult JavaCast<TResult>(this IJavaObject instance) where TResult : class, IJavaObject
        {
            if (instance == null) return null;
            if (instance is TResult r) return r;
            var t = typeof(TResult);
            if (t.IsInterface || t.IsAbstract)
            {
                var invoker = t.Assembly.GetType(t.FullName + "Invoker");
                if (invoker == null)
                    throw new InvalidCastException("Unable to convert instance of type '" + instance.GetType().FullName + "' to type '" + t.FullName + "'.");
                t = invoker;
            }
            var ctor = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(IntPtr), typeof(JniHandleOwnership) }, null)
                ?? throw new InvalidCastException("Unable to convert instance of type '" + instance.GetType().FullName + "' to type '" + t.FullName + "'.");
            return (TResult)ctor.Invoke(new object[] { instance.Handle, JniHandleOwnership.DoNotTransfer });
        }
    }
}

namespace Java.Interop
{
    using Android.Runtime;

    public enum JniObjectReferenceType { Invalid = 0, Local = 1, Global = 2, WeakGlobal = 3 }

    public struct JniObjectReference
    {
        public JniObjectReference(IntPtr handle, JniObjectReferenceType type = JniObjectReferenceType.Invalid) { Handle = handle; Type = type; }
        public IntPtr Handle { get; }
        public JniObjectReferenceType Type { get; }
        public bool IsValid => Handle != IntPtr.Zero;
    }

    public static class JniEnvironment
    {
        public static class Arrays
        {
            static Array A(JniObjectReference r) => JavaObjectTable.Get(r.Handle) as Array ?? throw new Java.Lang.IllegalArgumentException("not a Java array reference");

            public static int GetArrayLength(JniObjectReference array) => A(array).Length;

            public static unsafe void GetByteArrayRegion(JniObjectReference array, int start, int length, sbyte* buffer)
            {
                var a = A(array);
                if (start < 0 || length < 0 || start + length > a.Length) throw new Java.Lang.IndexOutOfBoundsException("length=" + a.Length + "; regionStart=" + start + "; regionLength=" + length);
                for (int i = 0; i < length; i++)
                {
                    var v = a.GetValue(start + i);
                    buffer[i] = v is byte b ? unchecked((sbyte)b) : Convert.ToSByte(v);
                }
            }

            public static unsafe void SetByteArrayRegion(JniObjectReference array, int start, int length, sbyte* buffer)
            {
                var a = A(array);
                // Unlike GetByteArrayRegion above and JNI's SetByteArrayRegion, this performs no
                // range check up front. An out-of-range start or length surfaces partway through
                // as .NET's IndexOutOfRangeException, after the earlier bytes have already been
                // written, instead of a Java ArrayIndexOutOfBoundsException.
                for (int i = 0; i < length; i++)
                {
                    if (a is byte[] ba) ba[start + i] = unchecked((byte)buffer[i]);
                    else a.SetValue(buffer[i], start + i);
                }
            }
        }
    }

    public static class TypeManager
    {
        static readonly List<(string[] packages, Converter<string, Type>[] lookups)> sPackages = new List<(string[], Converter<string, Type>[])>();

        public static void RegisterPackages(string[] packages, Converter<string, Type>[] lookups)
        {
            lock (sPackages) sPackages.Add((packages, lookups));
        }

        public static string LookupTypeMapping(string[] mappings, string javaType)
        {
            if (mappings == null) return null;
            foreach (var m in mappings)
            {
                var colon = m.IndexOf(':');
                if (colon > 0 && m.Substring(0, colon) == javaType) return m.Substring(colon + 1);
            }
            return null;
        }

        public static Type GetJavaToManagedType(string javaType)
        {
            lock (sPackages)
                foreach (var (packages, lookups) in sPackages)
                    foreach (var l in lookups)
                        if (l?.Invoke(javaType) is Type t) return t;
            return null;
        }
    }

    public static class EventHelper
    {
        public static void AddEventHandler<TInterface, TImplementor>(ref WeakReference implementor, Func<TImplementor> creator,
            Action<TInterface> setListener, Action<TImplementor> add)
            where TImplementor : Java.Lang.Object, TInterface
        {
            var impl = implementor?.Target as TImplementor;
            if (impl == null)
            {
                impl = creator();
                implementor = new WeakReference(impl, true);
                setListener(impl);
            }
            add(impl);
        }

        public static void RemoveEventHandler<TInterface, TImplementor>(ref WeakReference implementor, Func<TImplementor, bool> empty,
            Action<TInterface> unsetListener, Action<TImplementor> remove)
            where TImplementor : Java.Lang.Object, TInterface
        {
            var impl = implementor?.Target as TImplementor;
            if (impl == null) return;
            remove(impl);
            if (empty(impl))
            {
                unsetListener(impl);
                implementor = null;
            }
        }
    }
}
