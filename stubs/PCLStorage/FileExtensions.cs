// Stand-in for the PCLStorage package (not served here): whole-file text reads and writes (UTF-8).
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace PCLStorage
{
    public static class FileExtensions
    {
        public static async Task<string> ReadAllTextAsync(this IFile file)
        {
            using (Stream stream = await file.OpenAsync(FileAccess.Read))
            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
            {
                return await reader.ReadToEndAsync();
            }
        }

        public static async Task WriteAllTextAsync(this IFile file, string contents)
        {
            using (Stream stream = await file.OpenAsync(FileAccess.ReadAndWrite))
            {
                stream.SetLength(0);
                using (StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false)))
                {
                    await writer.WriteAsync(contents);
                }
            }
        }
    }
}
