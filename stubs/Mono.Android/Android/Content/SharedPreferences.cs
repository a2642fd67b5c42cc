// Stand-in for Android's Android.Content.ISharedPreferences (Mono.Android): one JSON file per name under
// ActivityThread.DataDir/shared_prefs/NAME.json, cached in memory, written on Commit/Apply like Android.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Android.App;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
    public interface ISharedPreferences : IJavaObject
    {
        IDictionary<string, object> All { get; }
        bool Contains(string key);
        ISharedPreferencesEditor Edit();
        bool GetBoolean(string key, bool defValue);
        float GetFloat(string key, float defValue);
        int GetInt(string key, int defValue);
        long GetLong(string key, long defValue);
        string GetString(string key, string defValue);
        ICollection<string> GetStringSet(string key, ICollection<string> defValues);
        void RegisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener);
        void UnregisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener);
    }

    public interface ISharedPreferencesEditor : IJavaObject
    {
        void Apply();
        ISharedPreferencesEditor Clear();
        bool Commit();
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor PutFloat(string key, float value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutLong(string key, long value);
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutStringSet(string key, ICollection<string> values);
        ISharedPreferencesEditor Remove(string key);
    }

    public interface ISharedPreferencesOnSharedPreferenceChangeListener : IJavaObject
    {
        void OnSharedPreferenceChanged(ISharedPreferences sharedPreferences, string key);
    }

    /// <summary>A named preferences file: values are string, bool, int, long, float or string sets.</summary>
    public sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        static readonly Dictionary<string, SharedPreferences> sOpen = new Dictionary<string, SharedPreferences>();

        readonly object mLock = new object();
        readonly Dictionary<string, object> mValues = new Dictionary<string, object>();
        /// <summary>
        /// Listeners are held by strong references here, while Android keeps them weakly, so a
        /// listener that is never unregistered stays alive as long as this object.
        /// </summary>
        readonly List<ISharedPreferencesOnSharedPreferenceChangeListener> mListeners = new List<ISharedPreferencesOnSharedPreferenceChangeListener>();

        public string Name { get; }
        public string FilePath { get; }

        SharedPreferences(string name, string path)
        {
            Name = name;
            FilePath = path;
            Load();
        }

        public static string Folder => Path.Combine(ActivityThread.DataDir ?? Path.GetTempPath(), "shared_prefs");

        public static SharedPreferences Get(string name)
        {
            name ??= "null";
            var path = Path.Combine(Folder, name + ".json");
            lock (sOpen)
            {
                if (!sOpen.TryGetValue(path, out var p))
                    sOpen[path] = p = new SharedPreferences(name, path);
                return p;
            }
        }

        /// <summary>Forgets the in-memory copies (the host calls it when the data folder changes).</summary>
        public static void ResetCache() { lock (sOpen) sOpen.Clear(); }

        void Load()
        {
            if (!File.Exists(FilePath))
                return;
            using var doc = JsonDocument.Parse(File.ReadAllText(FilePath));
            foreach (var p in doc.RootElement.EnumerateObject())
            {
                // stored as {"type": "...", "value": ...} so ints and longs and floats keep their kind
                var t = p.Value.GetProperty("type").GetString();
                var v = p.Value.GetProperty("value");
                object o = t switch
                {
                    "string" => v.GetString(),
                    "boolean" => v.GetBoolean(),
                    "int" => v.GetInt32(),
                    "long" => v.GetInt64(),
                    "float" => v.GetSingle(),
                    "set" => new HashSet<string>(v.EnumerateArray().Select(e => e.GetString())),
                    _ => null,
                };
                if (o != null)
                    mValues[p.Name] = o;
            }
        }

        /// <summary>
        /// Writes JSON with a type tag for each key, where Android writes an XML file, so a
        /// preferences file copied from a device is not read by this stub.
        /// </summary>
        void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            var tmp = FilePath + ".tmp";
            using (var s = File.Create(tmp))
            using (var w = new Utf8JsonWriter(s, new JsonWriterOptions { Indented = true }))
            {
                w.WriteStartObject();
                foreach (var kv in mValues.OrderBy(k => k.Key, StringComparer.Ordinal))
                {
                    w.WriteStartObject(kv.Key);
                    switch (kv.Value)
                    {
                        case string s1: w.WriteString("type", "string"); w.WriteString("value", s1); break;
                        case bool b: w.WriteString("type", "boolean"); w.WriteBoolean("value", b); break;
                        case int i: w.WriteString("type", "int"); w.WriteNumber("value", i); break;
                        case long l: w.WriteString("type", "long"); w.WriteNumber("value", l); break;
                        case float f: w.WriteString("type", "float"); w.WriteNumber("value", f); break;
                        case ICollection<string> set:
                            w.WriteString("type", "set");
                            w.WriteStartArray("value");
                            foreach (var e in set) w.WriteStringValue(e);
                            w.WriteEndArray();
                            break;
                    }
                    w.WriteEndObject();
                }
                w.WriteEndObject();
            }
            File.Move(tmp, FilePath, true);
        }

        public IDictionary<string, object> All { get { lock (mLock) return new Dictionary<string, object>(mValues); } }

        public bool Contains(string key) { lock (mLock) return key != null && mValues.ContainsKey(key); }

        T Get<T>(string key, T def)
        {
            lock (mLock)
            {
                if (key == null || !mValues.TryGetValue(key, out var v))
                    return def;
                if (v is T t)
                    return t;
                throw new Java.Lang.ClassCastException(v.GetType().Name + " cannot be cast to " + typeof(T).Name);
            }
        }

        public bool GetBoolean(string key, bool defValue) => Get(key, defValue);
        public float GetFloat(string key, float defValue) => Get(key, defValue);
        public int GetInt(string key, int defValue) => Get(key, defValue);
        public long GetLong(string key, long defValue) => Get(key, defValue);
        public string GetString(string key, string defValue)
        {
            lock (mLock)
            {
                if (key == null || !mValues.TryGetValue(key, out var v))
                    return defValue;
                if (v is string s)
                    return s;
                throw new Java.Lang.ClassCastException(v.GetType().Name + " cannot be cast to String");
            }
        }
        public ICollection<string> GetStringSet(string key, ICollection<string> defValues)
        {
            var v = Get<ICollection<string>>(key, null);
            return v == null ? defValues : new HashSet<string>(v);
        }

        public ISharedPreferencesEditor Edit() => new Editor(this);

        public void RegisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener)
        { lock (mLock) if (!mListeners.Contains(listener)) mListeners.Add(listener); }

        public void UnregisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener)
        { lock (mLock) mListeners.Remove(listener); }

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferences mPrefs;
            readonly Dictionary<string, object> mChanges = new Dictionary<string, object>();
            static readonly object Removed = new object();
            bool mClear;

            public Editor(SharedPreferences prefs) { mPrefs = prefs; }

            ISharedPreferencesEditor Put(string key, object value)
            {
                lock (mChanges) mChanges[key] = value ?? Removed;
                return this;
            }

            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);
            public ISharedPreferencesEditor PutFloat(string key, float value) => Put(key, value);
            public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);
            public ISharedPreferencesEditor PutLong(string key, long value) => Put(key, value);
            public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);
            public ISharedPreferencesEditor PutStringSet(string key, ICollection<string> values) => Put(key, values == null ? null : new HashSet<string>(values));
            public ISharedPreferencesEditor Remove(string key) => Put(key, null);
            public ISharedPreferencesEditor Clear() { lock (mChanges) mClear = true; return this; }

            /// <summary>
            /// Every key that was put, removed or cleared is reported, even when its value did not
            /// change, whereas Android reports only keys whose value changed and, for a clear,
            /// gives a single null key or none at all. A failed write throws here, where Android's
            /// Commit returns false; this stub otherwise always returns true.
            /// </summary>
            public bool Commit()
            {
                var changed = new List<string>();
                List<ISharedPreferencesOnSharedPreferenceChangeListener> listeners;
                lock (mPrefs.mLock)
                {
                    lock (mChanges)
                    {
                        if (mClear)
                        {
                            changed.AddRange(mPrefs.mValues.Keys);
                            mPrefs.mValues.Clear();
                            mClear = false;
                        }
                        foreach (var kv in mChanges)
                        {
                            if (kv.Value == Removed) mPrefs.mValues.Remove(kv.Key);
                            else mPrefs.mValues[kv.Key] = kv.Value;
                            changed.Add(kv.Key);
                        }
                        mChanges.Clear();
                    }
                    mPrefs.Save();
                    listeners = mPrefs.mListeners.ToList();
                }
                if (listeners.Count > 0)
                {
                    void Notify() { foreach (var k in changed.Distinct()) foreach (var l in listeners) l.OnSharedPreferenceChanged(mPrefs, k); }
                    // When there is no main looper, listeners run on the calling thread, whereas
                    // Android always delivers them on the main thread.
                    if (Looper.MainLooper != null && !Looper.MainLooper.IsCurrentThread) ActivityThread.Post(Notify);
                    else Notify();
                }
                return true;
            }

            /// <summary>
            /// Writes the file before returning, unlike Android, where Apply updates memory at once
            /// and writes to disk in the background.
            /// </summary>
            public void Apply() => Commit();
        }
    }
}
