using System.IO;
using System.Threading.Tasks;
using PrideFen.Core.Forms.FormInputs.FormComponents;

namespace PrideFen.Core.Services.Interfaces
{
    /// <summary>
    /// Platform-specific image operations behind one contract. Each overload's output form follows
    /// its inputs: a source and destination path writes a file, a path alone returns a stream, and
    /// a byte array returns a byte array.
    /// </summary>
    public interface IImageService
    {
        /// <summary>
        /// Writes the JPEG result to dst and returns no data, so callers must read dst afterwards
        /// to use it.
        /// </summary>
        Task ConvertToJpg(string src, string dst);
        /// <summary>
        /// Returns a stream rather than writing a file. The caller owns the returned stream and
        /// should dispose it.
        /// </summary>
        Task<Stream> ConvertToJpg(string src);
        /// <summary>
        /// Works in memory, so nothing is written to disk.
        /// </summary>
        Task<byte[]> ConvertToPng(byte[] src);
        Task ConvertToPng(string src, string dst);
        Task<Stream> ConvertToPng(string src);
        Task<byte[]> ConvertToJpg(byte[] src);
        /// <summary>
        /// The target size is given as with and height. keepRatio defaults to true, so the result
        /// may not match both values at once.
        /// </summary>
        byte[] DownScale(byte[] src, int with, int height, bool keepRatio = true);
        /// <summary>
        /// Takes the same arguments as DownScale, including keepRatio defaulting to true.
        /// </summary>
        byte[] ReScale(byte[] src, int with, int height, bool keepRatio = true);

        /// <summary>
        /// Handles image rotation for all platforms and image size for UWP (XPlatform will be removed in the future).
        /// </summary>
        /// <param name="filepath">The image path</param>
        /// <param name="width">The template size width</param>
        /// <param name="height">The template size height</param>
        /// <param name="mimeType">The MIME type (JPEG or PNG)</param>
        /// <param name="compressionPercentage">Optional param for JPEG images (80 percentage is a balanced compression factor)</param>
        /// <returns>The handled image as a byte array</returns>
        byte[] ImageCompression(string filepath, int width, int height, MimeType mimeType = MimeType.JPEG, bool keepRatio = true, int compressionPercentage = 80);

        /// <summary>
        /// Handles image rotation for all platforms and image size for UWP.
        /// </summary>
        /// <param name="src">The image byte array</param>
        /// <param name="width">The template size width</param>
        /// <param name="height">The template size height</param>
        /// <param name="mimeType">The MIME type (JPEG or PNG)</param>
        /// <param name="compressionPercentage">Optional param for JPEG images (80 percentage is a balanced compression factor)</param>
        /// <returns>The handled image as a byte array</returns>
        byte[] ImageCompression(byte[] src, int width, int height, MimeType mimeType = MimeType.JPEG, bool keepRatio = true, int compressionPercentage = 80);
    }
}
