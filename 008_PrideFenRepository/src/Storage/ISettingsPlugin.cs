/*
 * Declares asynchronous save, load and removal of string values by key, with bool results.
 */
using PCLStorage;
using System.Threading.Tasks;

namespace PrideFen.Repository.Storage
{
    public interface ISettingsPlugin
    {
        Task<bool> Save(string key, string value);
        Task<string> Load(string key);
        Task<bool> Remove(string key);
        Task<bool> RemoveAll();
    }
}
