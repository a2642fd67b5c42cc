// Stand-in for the PCLStorage package (not served here): a real file on disk.
using System.IO;
using System.Threading.Tasks;

namespace PCLStorage
{
    public class FileSystemFile : IFile
    {
        private string path;

        public FileSystemFile(string path)
        {
            this.path = System.IO.Path.GetFullPath(path);
        }

        public string Name
        {
            get { return System.IO.Path.GetFileName(path); }
        }

        public string Path
        {
            get { return path; }
        }

        public async Task<Stream> OpenAsync(FileAccess fileAccess)
        {
            if (fileAccess == FileAccess.ReadAndWrite)
            {
                return new FileStream(path, FileMode.Open, System.IO.FileAccess.ReadWrite, FileShare.None);
            }
            return new FileStream(path, FileMode.Open, System.IO.FileAccess.Read, FileShare.Read);
        }

        public async Task DeleteAsync()
        {
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("File not found: " + path, path);
            }
            File.Delete(path);
        }

        public async Task MoveAsync(string newPath, NameCollisionOption collisionOption = NameCollisionOption.ReplaceExisting)
        {
            string target = System.IO.Path.GetFullPath(newPath);
            // Any option but ReplaceExisting throws IOException here when the target exists,
            // whereas PCLStorage's GenerateUniqueName moves the file to a new, unused name
            // instead.
            File.Move(path, target, collisionOption == NameCollisionOption.ReplaceExisting);
            path = target;
        }
    }
}
