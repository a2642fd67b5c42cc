/*
 * Persists objects as JSON text files through PCLStorage in two folders under the app's local
 * storage. The public Save, Load and Delete methods work on "cache", and the Temp variants work on
 * "temp". Each public method validates the key, resolves its folder, and passes the key to a
 * shared private helper, which uses it directly as the file name. Saving reports failure as false.
 * Loading and deleting let failures escape as exceptions.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json;
using PCLStorage;

namespace PrideFen.Repository.Storage
{
    public class StoragePlugin : IStoragePlugin
    {
        /// <summary>
        /// Folder names under local storage. Changing one strands the files already written under
        /// the old folder.
        /// </summary>
        private const string CACHEFOLDERNAME = "cache";
        private const string CACHEIMAGESFOLDERNAME = "cacheimages";
        private const string TEMPFOLDERNAME = "temp";

        public string AcceptanceTermsName
        {
            get
            {
                return "_AcceptanceTerms";
            }
        }

        public string FormTemplateName
        {
            get
            {
                return "_FormTemplate";
            }
        }

        /// <summary>
        /// A key that is null, empty or only whitespace is rejected before any file access, as is
        /// null data.
        /// </summary>
        public async Task<bool> Save<T>(string key, T t)
        {
            if (string.IsNullOrWhiteSpace(key) || t == null)
            {
                throw new ArgumentNullException("Key and Data cannot be null");
            }

            var baseFolder = await GetBaseFolder();
            return await SaveFile(key, t, baseFolder);
        }

        public async Task<T> Load<T>(string key)
        {
            if (string.IsNullOrWhiteSpace(key))
            {
                throw new ArgumentNullException("Key cannot be null");
            }

            var folder = await GetBaseFolder();
            return await LoadFile<T>(key, folder);
        }

        public async Task<bool> Delete(string key)
        {
            if (string.IsNullOrWhiteSpace(key))
            {
                throw new ArgumentNullException("Key cannot be null");
            }

            var folder = await GetBaseFolder();
            return await DeleteFile(key, folder);
        }

        public async Task<bool> SaveTemp<T>(string fileName, T data)
        {
            if (string.IsNullOrWhiteSpace(fileName) || data == null)
            {
                throw new ArgumentNullException("Key and Data cannot be null");
            }

            var folder = await GetTempFolder();
            return await SaveFile(fileName, data, folder);
        }

        public async Task<T> LoadTemp<T>(string fileName)
        {
            if (string.IsNullOrWhiteSpace(fileName))
            {
                throw new ArgumentNullException("Key cannot be null");
            }

            var folder = await GetTempFolder();
            return await LoadFile<T>(fileName, folder);
        }

        public async Task<bool> DeleteTemp(string key)
        {
            if (string.IsNullOrWhiteSpace(key))
            {
                throw new ArgumentNullException("Key cannot be null");
            }

            var folder = await GetTempFolder();
            return await DeleteFile(key, folder);
        }

        public async Task<bool> RemoveAll()
        {
            try
            {
                // The base folder is deleted first. If that throws, the temp folder is not
                // attempted and the method returns false. Both folders come back empty on the next
                // access because of OpenIfExists.
                await (await GetBaseFolder()).DeleteAsync();
                await (await GetTempFolder()).DeleteAsync();

                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #region Folders and Files
        /// <summary>
        /// OpenIfExists creates the folder on first use and reuses it afterwards, so callers never
        /// need to set it up.
        /// </summary>
        private async Task<IFolder> GetBaseFolder()
        {
            return await FileSystem.Current.LocalStorage.CreateFolderAsync(CACHEFOLDERNAME, CreationCollisionOption.OpenIfExists);
        }

        private async Task<IFolder> GetTempFolder()
        {
            return await FileSystem.Current.LocalStorage.CreateFolderAsync(TEMPFOLDERNAME, CreationCollisionOption.OpenIfExists);
        }

        private async Task<bool> SaveFile<T>(string key, T data, IFolder folder)
        {
            // Serialization runs outside the try block, so a serializer exception propagates
            // rather than returning false. Null properties are left out of the JSON and read back
            // as the type's defaults.
            var serialized = JsonConvert.SerializeObject(data, new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore
            });
            try
            {
                // ReplaceExisting means a second save under the same key overwrites the file
                // entirely.
                var file = await folder.CreateFileAsync(key, CreationCollisionOption.ReplaceExisting);
                await file.WriteAllTextAsync(serialized);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private async Task<T> LoadFile<T>(string key, IFolder folder)
        {
            try
            {
                // Any failure to open or read the file propagates to the caller. Load has no false
                // or default result for a missing file.
                var file = await folder.GetFileAsync(key);
                var text = await file.ReadAllTextAsync();
                var model = JsonConvert.DeserializeObject<T>(text);
                return model;
            }
            catch (IOException ee)
            {
                throw ee;
            }
            catch (JsonReaderException er)
            {
                // Malformed JSON surfaces as InvalidCastException with the reader error as its
                // inner exception. Other Json.NET exceptions, such as JsonSerializationException,
                // propagate unchanged.
                throw new InvalidCastException("Invalid Cast", er);
            }
        }

        /// <summary>
        /// Every failure is rethrown, so Delete and DeleteTemp either return true or throw.
        /// </summary>
        private async Task<bool> DeleteFile(string key, IFolder folder)
        {
            try
            {
                var file = await folder.GetFileAsync(key);
                await file.DeleteAsync();

                return true;
            }
            catch (IOException ee)
            {
                throw ee;
            }
            catch (Exception es)
            {
                throw es;
            }
        }

    }
    #endregion

}
