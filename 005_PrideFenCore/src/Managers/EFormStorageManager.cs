using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using PCLStorage;
using PrideFen.Core.Models;
using PrideFen.Core.Models.EForms;
using PrideFen.Core.Models.EForms.FieldGroups;

namespace PrideFen.Core.Managers
{
    /// <summary>
    /// Keeps the files of the e-form being filled in: one folder per e-form under EFORMS in the
    /// device's local storage, emptied each time a fill starts. It holds the images, the PDF and
    /// the text files that SubmissionManager zips, plus a JSON file named "config" (a Config)
    /// that is never zipped; the config travels with the archive into the sync queue, where the
    /// background sync reads it back through the IFolder overloads. All state is static: one
    /// e-form is filled at a time.
    /// </summary>
    public static class EFormStorageManager
    {
        private const string EFormsFolderName = "EFORMS";

        /// <summary>
        /// SubmissionManager uses the same literal for queued folders and leaves it out of the
        /// archive.
        /// </summary>
        private const string ConfigFileName = "config";

        /// <summary>
        /// Kept in EFORMS itself, outside any e-form folder, so it never ends up in an archive.
        /// </summary>
        private const string TmpImageFileName = "TMP_IMAGE";

        /// <summary>
        /// Separates the values of a multi-valued field in UseInLogFields.
        /// </summary>
        private const string LogValuesSeparator = ", ";

        /// <summary>
        /// Serializes the read-modify-write cycles on the current config, since images may be
        /// stored by several components at once.
        /// </summary>
        private static readonly SemaphoreSlim ConfigLock = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Folder of the e-form being filled; null before Start and after Clean.
        /// </summary>
        public static IFolder CurrentFolder { get; private set; }

        /// <summary>
        /// The config file of CurrentFolder.
        /// </summary>
        public static IFile ConfigFile { get; private set; }

        public static string FolderPath
        {
            get { return CurrentFolder?.Path; }
        }

        /// <summary>
        /// Starts a new fill of the e-form: its folder is created again empty, and a config is
        /// written with the form's ids, name, endpoint and the current time as start time. Blocks
        /// until done, because the form page reads the folder right after.
        /// </summary>
        public static void Start(EForm eform)
        {
            // Runs on a pool thread so that waiting cannot deadlock the caller's UI context.
            Task.Run(() => StartAsync(eform)).GetAwaiter().GetResult();
        }

        private static async Task StartAsync(EForm eform)
        {
            // Cleared first, so that a failed start leaves no folder of an earlier fill in use.
            CurrentFolder = null;
            ConfigFile = null;
            var root = await GetEFormsFolder();
            var folder = await root.CreateFolderAsync(FolderNameFor(eform.ID), CreationCollisionOption.ReplaceExisting);
            var configFile = await folder.CreateFileAsync(ConfigFileName, CreationCollisionOption.ReplaceExisting);

            var config = new Config
            {
                EformID = eform.ID,
                ProcessId = eform.ProcessId,
                DocumentId = eform.DocumentId,
                EformName = eform.Name,
                Endpoint = eform.ConcreteOperationEndPoint,
                EnableEncryptionFile = eform.EnableEncryptionFile,
                State = EformStorageState.Started,
                StartTime = DateTime.Now
            };
            await SaveConfig(config, folder);

            CurrentFolder = folder;
            ConfigFile = configFile;
        }

        /// <summary>
        /// Deletes the current folder with everything stored for the fill, and the temporary
        /// image. A folder already removed (by a submission) is not an error.
        /// </summary>
        public static async Task Clean()
        {
            var folder = CurrentFolder;
            CurrentFolder = null;
            ConfigFile = null;
            if (folder != null)
            {
                var existing = await FileSystem.Current.GetFolderFromPathAsync(folder.Path);
                if (existing != null)
                {
                    await existing.DeleteAsync();
                }
            }

            var tmpImage = await FileSystem.Current.GetFileFromPathAsync(GetTmpImagePath());
            if (tmpImage != null)
            {
                await tmpImage.DeleteAsync();
            }
        }

        /// <summary>
        /// Name under which a component stores a file, for example "IMAGE_12_1" for the first
        /// image of template field 12; callers add the extension.
        /// </summary>
        public static string FileName(string source, int templateId, string name)
        {
            return $"{source}_{templateId}_{name}";
        }

        /// <summary>
        /// Writes the image under id, replacing a file of that name, and records id once in
        /// Config.ImageIds, which gives the attachment count.
        /// </summary>
        public static async Task AddImage(byte[] image, string id)
        {
            await WriteBytes(GetCurrentFolder(), id, image);
            await UpdateConfig(config =>
            {
                if (!config.ImageIds.Contains(id))
                {
                    config.ImageIds.Add(id);
                }
            });
        }

        /// <summary>
        /// Deletes the image file if it is there and drops id from Config.ImageIds; removing an
        /// unknown id does nothing.
        /// </summary>
        public static async Task RemoveImage(string id)
        {
            var folder = GetCurrentFolder();
            if (string.IsNullOrEmpty(id))
            {
                return;
            }
            if (await folder.CheckExistsAsync(id) == ExistenceCheckResult.FileExists)
            {
                var file = await folder.GetFileAsync(id);
                await file.DeleteAsync();
            }
            await UpdateConfig(config => config.ImageIds.Remove(id));
        }

        /// <summary>
        /// True when a file named id is in the current folder; false without a started fill.
        /// </summary>
        public static async Task<bool> ImageExists(string id)
        {
            if (CurrentFolder == null || string.IsNullOrEmpty(id))
            {
                return false;
            }
            return await CurrentFolder.CheckExistsAsync(id) == ExistenceCheckResult.FileExists;
        }

        /// <summary>
        /// Keeps the last captured picture while it is being edited; GetTmpImagePath gives its
        /// path. Each call replaces the previous one.
        /// </summary>
        public static async Task SaveTmpImage(byte[] image)
        {
            var root = await GetEFormsFolder();
            await WriteBytes(root, TmpImageFileName, image);
        }

        public static string GetTmpImagePath()
        {
            return Path.Combine(FileSystem.Current.LocalStorage.Path, EFormsFolderName, TmpImageFileName);
        }

        /// <summary>
        /// Copies the stream, from its current position, into a file of the current folder,
        /// replacing one of that name (used for FORM.pdf). It does not count as an attachment.
        /// </summary>
        public static async Task AddFile(Stream stream, string name)
        {
            var file = await GetCurrentFolder().CreateFileAsync(name, CreationCollisionOption.ReplaceExisting);
            using (var fileStream = await file.OpenAsync(PCLStorage.FileAccess.ReadAndWrite))
            {
                fileStream.SetLength(0);
                await stream.CopyToAsync(fileStream);
            }
        }

        /// <summary>
        /// Writes text (UTF-8) into a file of the current folder, replacing one of that name.
        /// </summary>
        public static async Task AddText(string name, string text)
        {
            var file = await GetCurrentFolder().CreateFileAsync(name, CreationCollisionOption.ReplaceExisting);
            await file.WriteAllTextAsync(text ?? string.Empty);
        }

        /// <summary>
        /// Saves in the config, as field title to value, the fields flagged UseInLog, so that the
        /// history can list a queued submission before the server knows it
        /// (SubmissionManager.PendentFilesInfoWithPid). Combo box values, stored as value ids, are
        /// written as their descriptions; several values are joined with ", ". A title met twice
        /// keeps its first value.
        /// </summary>
        public static async Task AddUseInLogFields(List<FieldGroup> fieldGroups)
        {
            var fields = new Dictionary<string, string>();
            if (fieldGroups != null)
            {
                foreach (var fieldGroup in fieldGroups)
                {
                    if (fieldGroup?.TemplateFields == null)
                    {
                        continue;
                    }
                    foreach (var field in fieldGroup.TemplateFields)
                    {
                        if (field == null || !field.UseInLog || string.IsNullOrEmpty(field.Title) || fields.ContainsKey(field.Title))
                        {
                            continue;
                        }
                        var values = (field.Values ?? new List<string>()).Select(value =>
                        {
                            var comboValue = field.ComboValues?.FirstOrDefault(cv => cv.ValueID.ToString() == value);
                            return comboValue != null ? comboValue.Value : value;
                        });
                        fields.Add(field.Title, string.Join(LogValuesSeparator, values));
                    }
                }
            }
            await UpdateConfig(config => config.UseInLogFields = fields);
        }

        /// <summary>
        /// Records the name of the archive, which the background sync needs to find and send it.
        /// </summary>
        public static async Task AddZipName(string zipName)
        {
            await UpdateConfig(config => config.ZipName = zipName);
        }

        /// <summary>
        /// The files to zip, name to full path: everything in the current folder but the config.
        /// </summary>
        public static async Task<Dictionary<string, string>> GetFilesNamesAndPaths()
        {
            var files = await GetCurrentFolder().GetFilesAsync();
            return files.Where(file => file.Name != ConfigFileName).ToDictionary(file => file.Name, file => file.Path);
        }

        public static async Task<int> GetAttachmentCount()
        {
            return await GetAttachmentCount(GetCurrentFolder());
        }

        /// <summary>
        /// Number of image ids recorded in the folder's config.
        /// </summary>
        public static async Task<int> GetAttachmentCount(IFolder folder)
        {
            var config = await GetConfig(folder);
            return config.ImageIds?.Count ?? 0;
        }

        /// <summary>
        /// Records when the archive was built; the fill counts as finished from then on.
        /// </summary>
        public static async Task SetZipCreatedDate(DateTime zipCreatedDate)
        {
            await UpdateConfig(config =>
            {
                config.ZipCreatedDate = zipCreatedDate;
                config.State = EformStorageState.Finshed;
            });
        }

        public static async Task SetEnableEncryptionFile(bool enableEncryptionFile)
        {
            await UpdateConfig(config => config.EnableEncryptionFile = enableEncryptionFile);
        }

        /// <summary>
        /// Reads the config file of a folder, the current one or a queued one. Throws when the
        /// folder has no config.
        /// </summary>
        public static async Task<Config> GetConfig(IFolder folder)
        {
            var file = await folder.GetFileAsync(ConfigFileName);
            var json = await file.ReadAllTextAsync();
            return JsonConvert.DeserializeObject<Config>(json) ?? new Config();
        }

        /// <summary>
        /// Writes config as the folder's config file, replacing the previous one.
        /// </summary>
        public static async Task SaveConfig(Config config, IFolder folder)
        {
            var file = await folder.CreateFileAsync(ConfigFileName, CreationCollisionOption.ReplaceExisting);
            await file.WriteAllTextAsync(JsonConvert.SerializeObject(config));
        }

        public static async Task<EndPoint> GetEndPoint(IFolder folder)
        {
            return (await GetConfig(folder)).Endpoint;
        }

        public static async Task<string> GetEFormID(IFolder folder)
        {
            return (await GetConfig(folder)).EformID;
        }

        public static async Task<string> GetZipName(IFolder folder)
        {
            return (await GetConfig(folder)).ZipName;
        }

        public static async Task<DateTime> GetEFormStartTime(IFolder folder)
        {
            return (await GetConfig(folder)).StartTime;
        }

        private static IFolder GetCurrentFolder()
        {
            if (CurrentFolder == null)
            {
                throw new InvalidOperationException("No e-form storage has been started.");
            }
            return CurrentFolder;
        }

        private static async Task<IFolder> GetEFormsFolder()
        {
            return await FileSystem.Current.LocalStorage.CreateFolderAsync(EFormsFolderName, CreationCollisionOption.OpenIfExists);
        }

        /// <summary>
        /// The e-form id, with characters that a file name cannot hold replaced by '_'.
        /// </summary>
        private static string FolderNameFor(string eformId)
        {
            var name = string.IsNullOrEmpty(eformId) ? "EFORM" : eformId;
            foreach (var invalid in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(invalid, '_');
            }
            return name;
        }

        private static async Task WriteBytes(IFolder folder, string name, byte[] data)
        {
            var file = await folder.CreateFileAsync(name, CreationCollisionOption.ReplaceExisting);
            using (var stream = await file.OpenAsync(PCLStorage.FileAccess.ReadAndWrite))
            {
                stream.SetLength(0);
                await stream.WriteAsync(data, 0, data.Length);
            }
        }

        /// <summary>
        /// Reads the current config, applies the change and writes it back, one caller at a time.
        /// </summary>
        private static async Task UpdateConfig(Action<Config> change)
        {
            var folder = GetCurrentFolder();
            await ConfigLock.WaitAsync();
            try
            {
                var config = await GetConfig(folder);
                change(config);
                await SaveConfig(config, folder);
            }
            finally
            {
                ConfigLock.Release();
            }
        }
    }
}
