// Stand-in for the PCLStorage package (not served here): a real folder on disk.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace PCLStorage
{
    internal class FileSystemFolder : IFolder
    {
        private readonly string path;

        public FileSystemFolder(string path)
        {
            this.path = System.IO.Path.GetFullPath(path);
        }

        public string Name
        {
            get { return System.IO.Path.GetFileName(path.TrimEnd(System.IO.Path.DirectorySeparatorChar)); }
        }

        public string Path
        {
            get { return path; }
        }

        public async Task<IFile> CreateFileAsync(string desiredName, CreationCollisionOption option)
        {
            // As the library, the file is made after the caller's thread is given back: a caller that tries again at once
            // on a file another write holds open (CacheService.Save) lets that write end, instead of recursing on its stack.
            await Task.Yield();
            string filePath = System.IO.Path.Combine(path, desiredName);
            if (File.Exists(filePath))
            {
                if (option == CreationCollisionOption.FailIfExists)
                {
                    throw new IOException("File already exists: " + filePath);
                }
                if (option == CreationCollisionOption.OpenIfExists)
                {
                    return new FileSystemFile(filePath);
                }
            }
            // With GenerateUniqueName, an existing file is truncated and reused here, whereas
            // PCLStorage makes a new file under a numbered name.
            using (new FileStream(filePath, FileMode.Create, System.IO.FileAccess.Write))
            {
            }
            return new FileSystemFile(filePath);
        }

        public async Task<IFile> GetFileAsync(string name)
        {
            string filePath = System.IO.Path.Combine(path, name);
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("File not found: " + filePath, filePath);
            }
            return new FileSystemFile(filePath);
        }

        public async Task<IList<IFile>> GetFilesAsync()
        {
            return Directory.GetFiles(path).OrderBy(f => f).Select(f => (IFile)new FileSystemFile(f)).ToList();
        }

        public async Task<IFolder> CreateFolderAsync(string desiredName, CreationCollisionOption option)
        {
            string folderPath = System.IO.Path.Combine(path, desiredName);
            if (Directory.Exists(folderPath))
            {
                if (option == CreationCollisionOption.FailIfExists)
                {
                    throw new IOException("Folder already exists: " + folderPath);
                }
                if (option == CreationCollisionOption.ReplaceExisting)
                {
                    Directory.Delete(folderPath, true);
                }
            }
            // With GenerateUniqueName, an existing folder is returned as it is in this stub,
            // whereas PCLStorage makes a new folder under a numbered name.
            Directory.CreateDirectory(folderPath);
            return new FileSystemFolder(folderPath);
        }

        public async Task<IFolder> GetFolderAsync(string name)
        {
            string folderPath = System.IO.Path.Combine(path, name);
            if (!Directory.Exists(folderPath))
            {
                throw new DirectoryNotFoundException("Folder not found: " + folderPath);
            }
            return new FileSystemFolder(folderPath);
        }

        public async Task<IList<IFolder>> GetFoldersAsync()
        {
            return Directory.GetDirectories(path).OrderBy(d => d).Select(d => (IFolder)new FileSystemFolder(d)).ToList();
        }

        public async Task<ExistenceCheckResult> CheckExistsAsync(string name)
        {
            string itemPath = System.IO.Path.Combine(path, name);
            if (File.Exists(itemPath))
            {
                return ExistenceCheckResult.FileExists;
            }
            if (Directory.Exists(itemPath))
            {
                return ExistenceCheckResult.FolderExists;
            }
            return ExistenceCheckResult.NotFound;
        }

        public async Task DeleteAsync()
        {
            // Any folder is deleted here, the local storage root included, whereas PCLStorage
            // throws IOException for the root.
            Directory.Delete(path, true);
        }
    }
}
