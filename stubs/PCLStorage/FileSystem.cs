// Stand-in for the PCLStorage package (not served here): real files on disk, under the device's
// data folder (environment variable PRIDEFEN_DEVICE_DATA, else .device/ in the current directory).
using System;
using System.IO;
using System.Threading.Tasks;

namespace PCLStorage
{
    public static class FileSystem
    {
        private static readonly IFileSystem current = new DiskFileSystem();

        public static IFileSystem Current
        {
            get { return current; }
        }
    }

    internal class DiskFileSystem : IFileSystem
    {
        public IFolder LocalStorage
        {
            get
            {
                string root = Environment.GetEnvironmentVariable("PRIDEFEN_DEVICE_DATA");
                if (string.IsNullOrEmpty(root))
                {
                    root = Path.Combine(Directory.GetCurrentDirectory(), ".device");
                }
                root = Path.GetFullPath(root);
                Directory.CreateDirectory(root);
                return new FileSystemFolder(root);
            }
        }

        public async Task<IFile> GetFileFromPathAsync(string path)
        {
            string full = Path.GetFullPath(path);
            return File.Exists(full) ? new FileSystemFile(full) : null;
        }

        public async Task<IFolder> GetFolderFromPathAsync(string path)
        {
            string full = Path.GetFullPath(path);
            return Directory.Exists(full) ? new FileSystemFolder(full) : null;
        }
    }
}
