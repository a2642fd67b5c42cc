// Stand-in for Android's Android.Runtime core types (Mono.Android): IJavaObject, JniHandleOwnership and the
// attributes generated bindings and apps carry. There is no JVM here: a handle is a number naming an entry in
// JavaObjectTable, the in-process table of "Java-side" objects (peers, strings, arrays, classes).
using System;
using System.Collections.Generic;

namespace Android.Runtime
{
    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2,
    }

    [Flags]
    public enum JniArrayHandling
    {
        None = 0,
        Copy = 1,
        Release = 2,
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class PreserveAttribute : Attribute
    {
        public bool AllMembers;
        public bool Conditional;
        public PreserveAttribute() { }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Constructor | AttributeTargets.Field | AttributeTargets.Interface
        | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Enum | AttributeTargets.Struct, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) { Name = name; }
        public RegisterAttribute(string name, string signature, string connector) { Name = name; Signature = signature; Connector = connector; }
        public string Name { get; }
        public string Signature { get; set; }
        public string Connector { get; set; }
        public bool DoNotGenerateAcw { get; set; }
        public int ApiSince { get; set; }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue, AllowMultiple = false)]
    public sealed class GeneratedEnumAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class IntDefinitionAttribute : Attribute
    {
        public IntDefinitionAttribute(string constantMember) { ConstantMember = constantMember; }
        public string ConstantMember { get; }
        public string JniField { get; set; }
    }

    /// <summary>The table of objects living on the "Java side": a handle is a key into it. C# peers (Java.Lang.Object,
    /// Java.Lang.Throwable) are held weakly, so a peer nobody uses is collected as in Xamarin; Java-side values (strings,
    /// arrays, objects without a peer) are held until their reference is deleted.</summary>
    public static class JavaObjectTable
    {
        static readonly object sLock = new object();
        static readonly Dictionary<IntPtr, object> sObjects = new Dictionary<IntPtr, object>();
        static long sNext = 0x10000;
        static int sAddsSincePurge;

        static object Wrap(object v) => v is IJavaObject ? new WeakReference(v) : v;

        public static IntPtr Add(object pValue)
        {
            if (pValue == null)
                return IntPtr.Zero;
            lock (sLock)
            {
                var h = new IntPtr(sNext);
                sNext += 4;
                sObjects[h] = Wrap(pValue);
                if (++sAddsSincePurge >= 10000)
                    Purge();
                return h;
            }
        }

        static void Purge()
        {
            sAddsSincePurge = 0;
            var dead = new List<IntPtr>();
            foreach (var kv in sObjects)
                if (kv.Value is WeakReference w && !w.IsAlive)
                    dead.Add(kv.Key);
            foreach (var h in dead)
                sObjects.Remove(h);
        }

        public static void Set(IntPtr pHandle, object pValue)
        {
            if (pHandle == IntPtr.Zero)
                return;
            lock (sLock)
                sObjects[pHandle] = Wrap(pValue);
        }

        public static object Get(IntPtr pHandle)
        {
            if (pHandle == IntPtr.Zero)
                return null;
            lock (sLock)
            {
                if (!sObjects.TryGetValue(pHandle, out var v))
                    return null;
                return v is WeakReference w ? w.Target : v;
            }
        }

        public static bool Contains(IntPtr pHandle)
        {
            lock (sLock)
                return sObjects.TryGetValue(pHandle, out var v) && (!(v is WeakReference w) || w.IsAlive);
        }

        public static void Remove(IntPtr pHandle)
        {
            lock (sLock)
                sObjects.Remove(pHandle);
        }

        public static int Count { get { lock (sLock) return sObjects.Count; } }
    }
}
