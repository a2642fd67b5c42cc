using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using PrideFen.Core.Models;

namespace PrideFen.Core.Services.Interfaces
{
    /// <summary>
    /// Zip service.
    /// </summary>
    public interface INativeZipService
    {
        /// <summary>
        /// Saves the zip.
        /// </summary>
        /// <returns>The zip.</returns>
        /// <param name="destinationPath">Destination path.</param>
        /// <param name="zipNamesFilePaths">Zip names file paths.</param>
        /// <param name="encryptPassword">Encrypt password.</param>
        /// <param name="progress">Progress.</param>
        Task SaveZip(string destinationPath, Dictionary<string, string> zipNamesFilePaths, string encryptPassword, VellabexProgress progress = null);

        /// <summary>
        /// Encrypts the zip.
        /// </summary>
        /// <returns>The zip.</returns>
        /// <param name="inZip">In zip.</param>
        /// <param name="zipFileCount">Zip file count.</param>
        /// <param name="encryptPassword">Encrypt password.</param>
        /// <param name="outZip">Out zip.</param>
        /// <param name="progress">Progress.</param>
        Task EncryptZip(string inZip, int zipFileCount, string encryptPassword, string outZip, VellabexProgress progress = null);

        /// <summary>
        /// Pgps the encrypt zip.
        /// </summary>
        /// <returns>The encrypt zip.</returns>
        /// <param name="inZip">In zip.</param>
        /// <param name="publicKeyBase64">Public key base64.</param>
        /// <param name="outZip">Out zip.</param>
        /// <param name="progress">Progress.</param>
        Task PgpEncryptZip(string inZip, string publicKeyBase64, string outZip, VellabexProgress progress = null);

        /// <summary>
        /// Loads the zip as byte[]
        /// </summary>
        /// <returns>The zip.</returns>
        /// <param name="srcPath">Source file path.</param>
        /// <param name="encryptPassword">Encryption password.</param>
        /// <param name="progress">Progress.</param>
        Task<byte[]> LoadZip(string srcPath, string encryptPassword, VellabexProgress progress = null);

        /// <summary>
        /// Unzip the specified zipPath.
        /// Ignores folders have a name starting with "__MACOSX/" or "MACOSX/".
        /// </summary>
        /// <returns>The unzip.</returns>
        /// <param name="zipPath">Zip path.</param>
        Task<List<Stream>> UnZip(string zipPath);
    }
}
