/*
 * Stores string values by key in the Android Keystore through the SecureStorage plugin's
 * CrossSecureStorage.
 */
using PrideFen.Repository.Storage;
using Plugin.SecureStorage;
using Plugin.SecureStorage.Abstractions;

namespace PrideFen.Droid.Plugin
{
    public class SecureKeyStorePlugin : ISecureKeyStorePlugin
    {
        public SecureKeyStorePlugin()
        {
            // StorageType is a static setting, so constructing any instance selects the backing
            // store for every later CrossSecureStorage call in the process.
            SecureStorageImplementation.StorageType = StorageTypes.AndroidKeyStore;
        }

        public bool ContainsKey(string key)
        {
            return CrossSecureStorage.Current.HasKey(key);
        }

        public bool Delete(string key)
        {
            return CrossSecureStorage.Current.DeleteKey(key);
        }

        public string Get(string key)
        {
            return CrossSecureStorage.Current.GetValue(key);
        }

        public bool Set(string key, string value)
        {
            // An existing key is deleted first so that Set overwrites it; the result of Delete is
            // ignored, and only the result of SetValue is returned.
            if (ContainsKey(key))
            {
                Delete(key);
            }

            return CrossSecureStorage.Current.SetValue(key, value);
        }
    }
}
