/*
 * Persists JSON-serialized values and temporary byte files in app local storage through
 * PCLStorage. Three folders are created lazily and cached in static fields that all instances
 * share: a cache folder, a separate image folder for CachedImage values, and a temp folder nested
 * inside the cache folder. Deleting a folder resets its field, so the next call recreates it. Most
 * operations catch failures and return null or a default, so callers see a missing entry rather
 * than an exception.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using PCLStorage;
using PrideFen.Core.Services;
using Plugin.Connectivity;
using PrideFen.Core;
using static PrideFen.Droid.ImageDownloader;

namespace PrideFen.Droid
{
	/// <summary>
	/// Tells the Xamarin linker to keep every member of this class.
	/// </summary>
	[Preserve(AllMembers = true)]
    public class CacheService : ICacheService
    {
        private const string CacheFolderName = "cache";
        private const string CacheImagesFolderName = "cacheimages";
        private const string TempFolderName = "temp";

        private static IFolder _baseFolder;
        private static IFolder _imageFolder;
        private static IFolder _tempFolder;

        public string AcceptanceTermsName => "_AcceptanceTerms";
        public string FormTemplateName => "_FormTemplate";

        public CacheService()
        {

        }

        private async Task<IFolder> GetBaseFolder()
        {
            // OpenIfExists returns the existing folder, so the first call after start-up or after
            // a delete either opens the folder or recreates it.
            if (_baseFolder == null)
                _baseFolder = await FileSystem.Current.LocalStorage.CreateFolderAsync(CacheFolderName, CreationCollisionOption.OpenIfExists);
            return _baseFolder;
        }

        private async Task<IFolder> GetImageFolder()
        {
            if (_imageFolder == null)
                _imageFolder = await FileSystem.Current.LocalStorage.CreateFolderAsync(CacheImagesFolderName, CreationCollisionOption.OpenIfExists);
            return _imageFolder;
        }

        private async Task<IFolder> GetTempFolder()
        {
            if (_tempFolder == null)
                _tempFolder = await FileSystem.Current.LocalStorage.CreateFolderAsync(System.IO.Path.Combine(CacheFolderName, TempFolderName), CreationCollisionOption.OpenIfExists);
            return _tempFolder;
        }

        /// <summary>
        /// Serializes t to JSON, omitting null properties, and writes it under key, replacing any
        /// earlier file. Save picks the folder by the runtime type of t, while Load picks it by the
        /// declared T, so an image must be loaded as CachedImage to be found.
        /// </summary>
        public async Task Save<T>(string key, T t)
		{
            var serialized = JsonConvert.SerializeObject(t, new JsonSerializerSettings()
            {
                NullValueHandling = NullValueHandling.Ignore
            });

            IFolder folder = null;

            if (t is CachedImage)
                folder = await GetImageFolder();
            else
                folder = await GetBaseFolder();

            try
            {
                var file = await folder.CreateFileAsync(key, CreationCollisionOption.ReplaceExisting);
                await file.WriteAllTextAsync(serialized);
            }
            catch (System.IO.IOException)
            {
                // An IOException gets one retry of the same write. A second failure, or any other
                // exception, is ignored and the call returns normally.
                try
                {
                    var file = await folder.CreateFileAsync(key, CreationCollisionOption.ReplaceExisting);
                    await file.WriteAllTextAsync(serialized);
                }
                catch (Exception)
                { }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Returns defaultT when the file cannot be opened. If the file was found but reading or
        /// deserializing failed, the finally block deletes it so the broken entry is not read
        /// again.
        /// </summary>
        public async Task<T> Load<T>(string key, T defaultT)
        {
            IFolder folder = null;

            if (typeof(T) == typeof(CachedImage))
                folder = await GetImageFolder();
            else
                folder = await GetBaseFolder();

            T t = defaultT;
            IFile file = null;
            Exception fileException = null;
            try
            {
                file = await folder.GetFileAsync(key);
                var serialized = await file.ReadAllTextAsync();
				t = JsonConvert.DeserializeObject<T>(serialized);
            }
            catch (Exception x)
            {
                if (file != null)
                {
                    fileException = x;
                }
            }
            finally
            {
                if (fileException != null && file != null)
                    await file.DeleteAsync();
            }
            return t;
        }

        /// <summary>
        /// Works only in the base folder. Creating the file with ReplaceExisting before deleting it
        /// leaves the key absent whether or not it existed. A failure while creating the file is
        /// not caught.
        /// </summary>
        public async Task Remove(string key)
        {
            var folder = await GetBaseFolder();
            var file = await folder.CreateFileAsync(key, CreationCollisionOption.ReplaceExisting);
            try
            {
                await file.DeleteAsync();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns the file path, or null if the file could not be created. If the write fails
        /// after creation, the path is still returned.
        /// </summary>
        public async Task<string> SaveTempFile(byte[] data, string fileName)
        {
            var folder = await GetTempFolder();
            IFile file = null;
            try
            {
                file = await folder.CreateFileAsync(fileName, CreationCollisionOption.ReplaceExisting);
                using (var stream = await file.OpenAsync(FileAccess.ReadAndWrite))
                {
                    await stream.WriteAsync(data, 0, data.Length);
                }
            }
            catch (Exception)
            {

            }
            return file?.Path;
        }

        public async Task<IFile> LoadTempFile(string fileName)
        {
            var folder = await GetTempFolder();
            IFile file = null;
            try
            {
                file = await folder.GetFileAsync(fileName);
            }
            catch (Exception)
            {
            }
            return file;
        }

        /// <summary>
        /// Unlike LoadTempFile, this has no catch, so a failed lookup reaches the caller.
        /// </summary>
        public async Task<string> GetTempFilePath(string fileName)
        {
            var folder = await GetTempFolder();
            var file = await folder.GetFileAsync(fileName);
            return file?.Path;
        }

        public async Task DeleteTempFiles()
        {
            var folder = await GetTempFolder();
            try
            {
                await folder.DeleteAsync();
                _tempFolder = null;
            }
            catch (Exception)
            {
            }
        }

        public async Task ClearImageCache()
        {
            var folder = await GetImageFolder();
            try
            {
                await folder.DeleteAsync();
                _imageFolder = null;
            }
            catch (Exception)
            {
            }
        }

		/// <summary>
		/// Deleting the base folder also removes the temp folder inside it, so both cached fields
		/// are reset, while the separate image folder is kept. Unlike the other deletes, this one
		/// rethrows failures.
		/// </summary>
		public async Task DeleteCacheFiles()
		{
			var folder = await GetBaseFolder();
			try
			{
				await folder.DeleteAsync();
                _baseFolder = null;
                _tempFolder = null;
			}
            catch (Exception)
			{
                throw;
			}
		}
    }
}
