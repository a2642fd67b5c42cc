// Stand-in for the Plugin.SecureStorage package (Plugin.SecureStorage, Plugin.SecureStorage.Abstractions): the
// values are kept in one JSON file, DATA/secure_storage/values.json, under the device's data folder
// (Android.App.ActivityThread.DataDir, else PRIDEFEN_DEVICE_DATA, else .device/). There is no Android KeyStore
// here, so StorageType is remembered and nothing is encrypted.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Plugin.SecureStorage.Abstractions;

namespace Plugin.SecureStorage.Abstractions
{
    public interface ISecureStorage
    {
        string GetValue(string key, string defaultValue = null);
        bool SetValue(string key, string value);
        bool DeleteKey(string key);
        bool HasKey(string key);
    }

    public abstract class SecureStorageImplementationBase : ISecureStorage
    {
        public virtual string GetValue(string key, string defaultValue = null)
        {
            CheckKey(key);
            return defaultValue;
        }

        public virtual bool SetValue(string key, string value)
        {
            CheckKey(key);
            if (value == null)
                throw new ArgumentNullException(nameof(value), "Value must not be null.");
            return true;
        }

        public virtual bool DeleteKey(string key)
        {
            CheckKey(key);
            return true;
        }

        public virtual bool HasKey(string key)
        {
            CheckKey(key);
            return false;
        }

        protected static void CheckKey(string key)
        {
            if (string.IsNullOrWhiteSpace(key))
                throw new ArgumentNullException(nameof(key), "Key must have a value.");
        }
    }
}

namespace Plugin.SecureStorage
{
    public enum StorageTypes
    {
        AndroidKeyStore,
        PasswordProtectedFile,
    }

    public static class CrossSecureStorage
    {
        private static readonly Lazy<ISecureStorage> current = new Lazy<ISecureStorage>(() => new SecureStorageImplementation());

        public static ISecureStorage Current => current.Value;
    }

    public class SecureStorageImplementation : SecureStorageImplementationBase
    {
        private static readonly object gate = new object();

        /// <summary>Which Android backend the app asked for; kept, not used (one plain file here).</summary>
        public static StorageTypes StorageType { get; set; } = StorageTypes.PasswordProtectedFile;

        /// <summary>The folder that holds the values file: the device data folder's secure_storage/.</summary>
        public static string Folder
        {
            get
            {
                var data = Android.App.ActivityThread.DataDir;
                if (string.IsNullOrEmpty(data))
                    data = Environment.GetEnvironmentVariable("PRIDEFEN_DEVICE_DATA");
                if (string.IsNullOrEmpty(data))
                    data = Path.Combine(Directory.GetCurrentDirectory(), ".device");
                return Path.Combine(data, "secure_storage");
            }
        }

        private static string FilePath => Path.Combine(Folder, "values.json");

        public override string GetValue(string key, string defaultValue = null)
        {
            CheckKey(key);
            lock (gate)
            {
                return Read().TryGetValue(key, out var v) ? v : defaultValue;
            }
        }

        public override bool SetValue(string key, string value)
        {
            base.SetValue(key, value);
            lock (gate)
            {
                var values = Read();
                values[key] = value;
                Write(values);
                return true;
            }
        }

        public override bool DeleteKey(string key)
        {
            CheckKey(key);
            lock (gate)
            {
                var values = Read();
                if (!values.Remove(key))
                    return false;
                Write(values);
                return true;
            }
        }

        public override bool HasKey(string key)
        {
            CheckKey(key);
            lock (gate)
            {
                return Read().ContainsKey(key);
            }
        }

        private static Dictionary<string, string> Read()
        {
            var path = FilePath;
            if (!File.Exists(path))
                return new Dictionary<string, string>();
            var text = File.ReadAllText(path);
            if (string.IsNullOrWhiteSpace(text))
                return new Dictionary<string, string>();
            return JsonSerializer.Deserialize<Dictionary<string, string>>(text) ?? new Dictionary<string, string>();
        }

        private static void Write(Dictionary<string, string> values)
        {
            Directory.CreateDirectory(Folder);
            var tmp = FilePath + ".tmp";
            File.WriteAllText(tmp, JsonSerializer.Serialize(values, new JsonSerializerOptions { WriteIndented = true }));
            File.Move(tmp, FilePath, true);
        }
    }
}
