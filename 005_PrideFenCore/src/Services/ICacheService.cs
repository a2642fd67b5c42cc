/*
 * Cache contract. It covers typed save, load with a fallback default, and removal by key. It also
 * writes temp files from bytes and looks them up by path or as PCLStorage IFile handles, and
 * clears the image cache, temp files and cache files in bulk.
 */
using PCLStorage;
using System.Threading.Tasks;

namespace PrideFen.Core.Services
{
    public interface ICacheService
    {
        string AcceptanceTermsName { get; }
        string FormTemplateName { get; }

        Task Save<T>(string key, T value);

        Task<T> Load<T>(string key, T defaultValue = default(T));

        Task Remove(string key);

        Task ClearImageCache();

        Task<string> SaveTempFile(byte[] data, string fileName);

        Task<string> GetTempFilePath(string fileName);

        Task<IFile> LoadTempFile(string fileName);

        Task DeleteTempFiles();

        Task DeleteCacheFiles();
    }
}
