/*
 * Declares synchronous string key-value operations that report success as a bool.
 */
namespace PrideFen.Repository.Storage
{

    public interface ISecureKeyStorePlugin
    {
        bool Set(string key, string value);

        string Get(string key);

        bool Delete(string key);

        bool ContainsKey(string key);
    }
}
