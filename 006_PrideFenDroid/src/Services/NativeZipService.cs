/*
 * Writes files into a zip archive, encrypts finished archives with a password or a public key, and
 * decrypts them back into memory, reporting progress as it goes. SaveZip streams each source file
 * into its own named entry. EncryptZip reads a finished zip whole into memory, encrypts it and
 * writes the result to a separate path. PgpEncryptZip hands the file to PgpCrypto. LoadZip
 * decrypts a file into a byte array. Progress is measured against a step budget taken from
 * StepMaxProgress, which defaults to 100 when no reporter is given.
 */
using Android.OS;
using PrideFen.Core;
using PrideFen.Core.Exceptions;
using PrideFen.Core.Models;
using PrideFen.Core.Services.Interfaces;
using PrideFen.Droid.Services.Crypto;
using PCLStorage;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Java.Util.Zip;
using Plugin.SecureStorage;

namespace PrideFen.Droid.Services
{
    [Preserve(AllMembers = true)]
    public class NativeZipService : INativeZipService
    {
        public NativeZipService()
        {
        }

        /// <summary>
        /// Keys of zipNamesFilePaths become entry names and values are source file paths. The
        /// archive is created or overwritten at destinationPath, and the work runs on a thread-pool
        /// task.
        /// </summary>
        public Task SaveZip(string destinationPath, Dictionary<string, string> zipNamesFilePaths, string encryptPassword, VellabexProgress progress)
        {
            return Task.Run(async () =>
            {
                DateTime startEncryptDate = DateTime.Now;

                int stepProgress = (int)(progress?.StepMaxProgress ?? 100);
                int currProgress = 0;

                // Guards the per-file division below against zero when the dictionary is empty.
                int zipFilesCount = zipNamesFilePaths.Count == 0 ? 1 : zipNamesFilePaths.Count;

                // One buffer is reused for every file, so data is copied in chunks of at most 1024
                // bytes.
                byte[] buffer = new byte[1024];

                try
                {
                    long sumByte = 0;
                    using (var outputStream = new FileStream(destinationPath, FileMode.Create))
                    {
                        using (var zipOut = new ZipOutputStream(outputStream))
                        {
                            foreach (KeyValuePair<string, string> nameFilePaths in zipNamesFilePaths)
                            {
                                string zipName = nameFilePaths.Key;
                                string filePath = nameFilePaths.Value;

                                using (var zipEntry = new ZipEntry(zipName))
                                {
                                    zipOut.PutNextEntry(zipEntry);

                                    using (var iStream = new Java.IO.FileInputStream(filePath))
                                    {
                                        int leng;
                                        // Java's read returns -1 at end of stream, which the > 0
                                        // test treats as the end of the file.
                                        while ((leng = iStream.Read(buffer)) > 0)
                                        {
                                            await zipOut.WriteAsync(buffer, 0, leng);
                                            sumByte += leng;
                                        }
                                    }

                                    zipOut.CloseEntry();
                                }

                                // Integer division splits the budget evenly and drops the
                                // remainder: a budget of 100 over 3 files adds 33 each time,
                                // ending at 99.
                                currProgress += stepProgress / zipFilesCount;
                                progress?.ReportStepProgress(currProgress);
                            }

                            zipOut.Close();
                        }

                        outputStream.Close();
                    }

                    DateTime endEncryptDate = DateTime.Now;
                }
                catch (Exception e)
                {
                    // Any failure deletes the partial archive, and an error from that delete is
                    // swallowed. The exception is not rethrown, so the returned task still
                    // completes normally.
                    try
                    {
                        await new FileSystemFile(destinationPath).DeleteAsync();
                    }
                    catch { }
                }
                finally
                {
                    // Runs after success and after failure alike: 100 over 3 files reports 99 + 1
                    // = 100.
                    progress?.ReportStepProgress(currProgress + 1);
                }
            });
        }

        /// <summary>
        /// Encrypts inZip with encryptPassword and writes the result to outZip, which is created or
        /// replaced. inZip is only read, and zipFileCount affects nothing but progress reporting.
        /// </summary>
        public async Task EncryptZip(string inZip, int zipFileCount, string encryptPassword, string outZip,
            VellabexProgress progress = null)
        {
            DateTime startEncryptDate = DateTime.Now;

            if (zipFileCount == 0)
                zipFileCount = 1;

            // The stream opened here is the source zip, which is read, not written.
            using (var outputStream = new FileStream(inZip, FileMode.Open))
            {
                int stepProgress = (int)(progress?.StepMaxProgress ?? 100);
                int currProgress = 0;

                // The whole file is held in one array, so memory use grows with the archive size.
                var inData = new byte[outputStream.Length];
                outputStream.Read(inData, 0, (int)outputStream.Length);

                // With more than one file, a block is the length divided by half the file count
                // (integer division). For example, 1,000,000 bytes and 4 files give a block of
                // 500,000 bytes. Counts of 2 or 3 halve to 1, so one block covers the whole file,
                // as it does for a single file.
                int blockSize = zipFileCount > 1 ? (int)(outputStream.Length / (zipFileCount / 2)) : (int)outputStream.Length;
                int processedBlock = 0;

                byte[] outData = System.Security.Cryptography.Crypto.EncryptFromByteArray(inData, encryptPassword,
                    (processed, total) =>
                    {
                        if (processed / blockSize > processedBlock)
                        {
                            processedBlock += blockSize;
                            // Each step adds stepProgress / zipFileCount, e.g. 100 / 4 = 25.
                            currProgress += stepProgress / zipFileCount;
                            progress?.ReportStepProgress(currProgress);
                        }
                    });
                // Output is written in one call only after encryption has finished.
                using (var fs = File.Open(outZip, FileMode.Create))
                {
                    fs.Write(outData, 0, outData.Length);
                    fs.Flush();
                    fs.Close();
                }

                outputStream.Close();
            }
        }

        /// <summary>
        /// Encrypts inZip to outZip with a Base64 public key through PgpCrypto. Exceptions reach
        /// the caller unchanged, stack trace included.
        /// </summary>
        public async Task PgpEncryptZip(string inZip, string publicKeyBase64, string outZip,
            VellabexProgress progress = null)
        {
            DateTime startEncryptDate = DateTime.Now;

            try
            {
                await PgpCrypto.EncryptFile(outZip, new FileInfo(inZip), publicKeyBase64, progress);
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the whole encrypted file at scrPath and decrypts it with encryptPassword on a
        /// thread-pool task. It returns the plain bytes and writes nothing to disk.
        /// </summary>
        public Task<byte[]> LoadZip(string scrPath, string encryptPassword, VellabexProgress progress)
        {
            return Task.Run(() =>
            {
                DateTime startEncryptDate = DateTime.Now;

                using (FileStream inputStream = File.Open(scrPath, FileMode.Open))
                {
                    byte[] bZip = null;
                    using (MemoryStream ms = new MemoryStream())
                    {
                        inputStream.CopyTo(ms);
                        byte[] inData = ms.ToArray();
                        // Gives the number of bytes per reported step. With a reporter it is the
                        // length divided by StepMaxProgress, so 50,000 bytes and 100 steps give
                        // 500, and the callback reports processed / 500, reaching 100 at the end.
                        // Without a reporter it is 100, and nothing is reported.
                        int blockSize = (int)(progress?.StepMaxProgress == null ? 100f : inData.Length / progress?.StepMaxProgress);
                        bZip = System.Security.Cryptography.Crypto.DecryptToByteArray(inData, encryptPassword, (processed, total) =>
                        {
                            progress?.ReportStepProgress(processed / blockSize);
                        });
                    }
                    return bZip;
                }
            });
        }

        public Task<List<Stream>> UnZip(string zipPath)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Copies the file at from into directory to, keeping its file name. It returns true even
        /// when nothing is copied, that is, when Downloads is not writable or the source is
        /// missing. It returns false only when an exception is thrown.
        /// </summary>
        public static bool CopyFile(string from, string to)
        {
            try
            {
                // Writability of the public Downloads directory gates the copy, whatever directory
                // to names.
                var d = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads).CanWrite();

                if (d)
                {
                    var dirName = Path.GetDirectoryName(from);
                    var fileName = Path.GetFileName(from);

                    Java.IO.File file1 = new Java.IO.File(dirName, fileName);
                    Java.IO.File file2 = new Java.IO.File(to, fileName);

                    if (file1.Exists())
                    {
                        var channel1 = new Java.IO.FileInputStream(file1).Channel;
                        var channel2 = new Java.IO.FileOutputStream(file2).Channel;

                        // Transfers up to Size() bytes starting at position 0 of the source.
                        // FileOutputStream has already created or truncated file2.
                        channel2.TransferFrom(channel1, 0, channel1.Size());

                        channel1.Close();
                        channel2.Close();
                    }
                    
                }

                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// A file counts as a zip when java.util.zip.ZipFile can open it. A ZipException, being an
        /// IOException, yields false. The opened file is closed in finally, and close errors are
        /// ignored.
        /// </summary>
        static bool IsValid(Java.IO.File file)
        {
            Java.Util.Zip.ZipFile zipfile = null;
            try
            {
                zipfile = new Java.Util.Zip.ZipFile(file);
                return true;
            }
            catch (Java.IO.IOException e)
            {
                return false;
            }
            finally
            {
                try
                {
                    if (zipfile != null)
                    {
                        zipfile.Close();
                        zipfile = null;
                    }
                }
                catch (Java.IO.IOException e)
                {
                }
            }

        }
    }
}
