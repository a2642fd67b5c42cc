/*
 * Declares asynchronous storage of typed objects by key in a main area and a separate temp area.
 * StoragePlugin implements it with JSON files.
 */
using System.Threading.Tasks;

namespace PrideFen.Repository.Storage
{
    public interface IStoragePlugin
    {
        Task<bool> Save<T>(string key, T data);
        Task<T> Load<T>(string key);
        Task<bool> Delete(string key);
        Task<bool> SaveTemp<T>(string key, T data);
        Task<T> LoadTemp<T>(string key);
        Task<bool> DeleteTemp(string key);
        Task<bool> RemoveAll();
    }
}
