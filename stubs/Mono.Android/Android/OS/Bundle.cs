// Stand-in for Android's Android.OS.Bundle / IParcelable / Parcel (Mono.Android): a string-keyed map of values.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;

namespace Android.OS
{
    public interface IParcelable : IJavaObject { }

    [Flags]
    public enum ParcelableWriteFlags { None = 0, ReturnValue = 1 }

    public sealed class Parcel : Java.Lang.Object
    {
        readonly List<object> mValues = new List<object>();
        int mRead;
        public static Parcel Obtain() => new Parcel();
        public void WriteString(string s) => mValues.Add(s);
        public void WriteInt(int i) => mValues.Add(i);
        /// <summary>
        /// Reading past the last written value throws here, unlike Android's Parcel, which answers
        /// 0 or null.
        /// </summary>
        public string ReadString() => (string)mValues[mRead++];
        public int ReadInt() => (int)mValues[mRead++];
        public void Recycle() { mValues.Clear(); mRead = 0; }
    }

    public class BaseBundle : Java.Lang.Object
    {
        protected readonly Dictionary<string, object> mMap = new Dictionary<string, object>();

        public BaseBundle() { }
        protected BaseBundle(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        public int Size() => mMap.Count;
        public bool IsEmpty => mMap.Count == 0;
        public void Clear() => mMap.Clear();
        public bool ContainsKey(string key) => key != null && mMap.ContainsKey(key);
        public void Remove(string key) { if (key != null) mMap.Remove(key); }
        public ICollection<string> KeySet() => mMap.Keys.ToList();

        /// <summary>The raw value stored under key (C# objects; strings as string).</summary>
        public object GetValue(string key) => key != null && mMap.TryGetValue(key, out var v) ? v : null;

        public Java.Lang.Object Get(string key) => Java.Lang.Reflect.Field.BoxValue(GetValue(key));

        /// <summary>
        /// A numeric value of another primitive type is converted where it fits, so a long put with
        /// PutLong reads back through GetInt, unlike Android, which logs a type warning and returns
        /// the default.
        /// </summary>
        protected T GetAs<T>(string key, T def)
        {
            var v = GetValue(key);
            if (v is T t)
                return t;
            if (v != null && typeof(T).IsPrimitive && v is IConvertible)
            {
                try { return (T)Convert.ChangeType(v, typeof(T)); } catch { }
            }
            return def;
        }

        /// <summary>
        /// A null key makes these puts throw, since Dictionary rejects null keys, unlike Android's
        /// Bundle, which stores it.
        /// </summary>
        public void PutString(string key, string value) => mMap[key] = value;
        public void PutInt(string key, int value) => mMap[key] = value;
        public void PutLong(string key, long value) => mMap[key] = value;
        public void PutDouble(string key, double value) => mMap[key] = value;
        public void PutBoolean(string key, bool value) => mMap[key] = value;
        public void PutStringArray(string key, string[] value) => mMap[key] = value;
        public void PutIntArray(string key, int[] value) => mMap[key] = value;
        public void PutLongArray(string key, long[] value) => mMap[key] = value;
        public void PutBooleanArray(string key, bool[] value) => mMap[key] = value;
        public void PutDoubleArray(string key, double[] value) => mMap[key] = value;

        public string GetString(string key) => GetValue(key) as string ?? (GetValue(key) is Java.Lang.ICharSequence cs ? cs.ToString() : null);
        public string GetString(string key, string defaultValue) => ContainsKey(key) ? GetString(key) ?? defaultValue : defaultValue;
        public int GetInt(string key) => GetAs(key, 0);
        public int GetInt(string key, int defaultValue) => GetAs(key, defaultValue);
        public long GetLong(string key) => GetAs(key, 0L);
        public long GetLong(string key, long defaultValue) => GetAs(key, defaultValue);
        public double GetDouble(string key) => GetAs(key, 0d);
        public double GetDouble(string key, double defaultValue) => GetAs(key, defaultValue);
        public bool GetBoolean(string key) => GetAs(key, false);
        public bool GetBoolean(string key, bool defaultValue) => GetAs(key, defaultValue);
        public string[] GetStringArray(string key) => GetValue(key) as string[];
        public int[] GetIntArray(string key) => GetValue(key) as int[];
        public long[] GetLongArray(string key) => GetValue(key) as long[];
        public bool[] GetBooleanArray(string key) => GetValue(key) as bool[];
        public double[] GetDoubleArray(string key) => GetValue(key) as double[];
    }

    [Register("android/os/Bundle", DoNotGenerateAcw = true)]
    public sealed class Bundle : BaseBundle, IParcelable
    {
        public static readonly Bundle Empty = new Bundle();

        public Bundle() { }
        public Bundle(Bundle b) { if (b != null) foreach (var kv in b.mMap) mMap[kv.Key] = kv.Value; }
        public Bundle(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        public void PutAll(Bundle b) { if (b != null) foreach (var kv in b.mMap) mMap[kv.Key] = kv.Value; }

        public void PutFloat(string key, float value) => mMap[key] = value;
        public void PutShort(string key, short value) => mMap[key] = value;
        public void PutByte(string key, sbyte value) => mMap[key] = value;
        public void PutChar(string key, char value) => mMap[key] = value;
        public void PutByteArray(string key, byte[] value) => mMap[key] = value;
        public void PutFloatArray(string key, float[] value) => mMap[key] = value;
        /// <summary>
        /// Only the text is kept, so spans are lost and GetCharSequence answers a new
        /// Java.Lang.String; Android keeps the CharSequence object itself.
        /// </summary>
        public void PutCharSequence(string key, Java.Lang.ICharSequence value) => mMap[key] = value?.ToString();
        public void PutBundle(string key, Bundle value) => mMap[key] = value;
        public void PutParcelable(string key, IParcelable value) => mMap[key] = value;
        public void PutParcelableArray(string key, IParcelable[] value) => mMap[key] = value;
        public void PutSerializable(string key, Java.IO.ISerializable value) => mMap[key] = value;
        /// <summary>
        /// The list is copied here, so later changes to the caller's list are not seen, unlike
        /// Android, which stores the reference.
        /// </summary>
        public void PutStringArrayList(string key, IList<string> value) => mMap[key] = value?.ToList();
        public void PutIntegerArrayList(string key, IList<Java.Lang.Integer> value) => mMap[key] = value?.ToList();

        public float GetFloat(string key) => GetAs(key, 0f);
        public float GetFloat(string key, float defaultValue) => GetAs(key, defaultValue);
        public short GetShort(string key) => GetAs(key, (short)0);
        public char GetChar(string key) => GetAs(key, '\0');
        public byte[] GetByteArray(string key) => GetValue(key) as byte[];
        public float[] GetFloatArray(string key) => GetValue(key) as float[];
        public Java.Lang.ICharSequence GetCharSequence(string key) => GetString(key) is string s ? new Java.Lang.String(s) : null;
        public Bundle GetBundle(string key) => GetValue(key) as Bundle;
        public Java.Lang.Object GetParcelable(string key) => GetValue(key) as Java.Lang.Object;
        public T GetParcelable<T>(string key) where T : class => GetValue(key) as T;
        public IParcelable[] GetParcelableArray(string key) => GetValue(key) as IParcelable[];
        public Java.IO.ISerializable GetSerializable(string key) => GetValue(key) as Java.IO.ISerializable;
        public IList<string> GetStringArrayList(string key) => GetValue(key) as IList<string>;

        public override string ToString() => "Bundle[{" + string.Join(", ", mMap.Select(kv => kv.Key + "=" + kv.Value)) + "}]";
    }

    public interface IPersistableBundle { }
}
