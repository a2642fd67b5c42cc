/*
 * Encrypts a file into an ASCII-armored OpenPGP message with BouncyCastle, using the RSA public
 * key from an X.509 certificate. The public EncryptFile reads the key, wraps it as a PGP key and
 * creates the output file. The private overload then stacks the layers: armor, AES-256 encryption
 * with an integrity check, Zip compression, and a binary literal packet named after the source
 * file. PipeFileContents streams the file through those layers and reports progress in steps.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using Org.BouncyCastle.Bcpg;
using Org.BouncyCastle.Bcpg.OpenPgp;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using PrideFen.Core.Models;

namespace PrideFen.Droid.Services.Crypto
{
    public class PgpCrypto
    {
        public static async Task EncryptFile(string pOutputFilename, FileInfo pFileToCrypt, string pPublicKey, VellabexProgress progress = null)
        {
            AsymmetricKeyParameter publicKey = ReadPublicKey(pPublicKey);

            // The creation time is set to now, and the key ID is derived from it, so the same
            // certificate yields a different key ID on each call.
            PgpPublicKey encKey = new PgpPublicKey(PublicKeyAlgorithmTag.RsaGeneral, publicKey, DateTime.Now);

            using (Stream output = File.Create(pOutputFilename))
            {
                await EncryptFile(output, pFileToCrypt, encKey, true, true, progress);
            }
        }

        private static AsymmetricKeyParameter ReadPublicKey(string publicKey)
        {
            // Only the marker lines are removed. Convert.FromBase64String skips the leftover
            // whitespace but throws FormatException on any other non-Base64 text.
            StringBuilder strPublic = new StringBuilder(publicKey);
            strPublic.Replace("-----BEGIN CERTIFICATE-----", "");
            strPublic.Replace("-----END CERTIFICATE-----", "");

            var key = new System.Security.Cryptography.X509Certificates.X509Certificate(Convert.FromBase64String(strPublic.ToString()));


            // The .NET certificate only supplies the DER bytes, which BouncyCastle parses to get
            // the key parameter it needs.
            var parser = new X509CertificateParser();
            var cert = parser.ReadCertificate(key.GetRawCertData());

            return cert.GetPublicKey();

        }

        private static async Task EncryptFile(
                                                Stream outputStream,
                                                FileInfo pFileToCrypt,
                                                PgpPublicKey encKey,
                                                bool armor,
                                                bool withIntegrityCheck,
                                                
                                                VellabexProgress progress = null)
        {
            if (armor)
            {
                outputStream = new ArmoredOutputStream(outputStream);
            }
            PgpEncryptedDataGenerator cPk = new PgpEncryptedDataGenerator(SymmetricKeyAlgorithmTag.Aes256, withIntegrityCheck, new SecureRandom());

            try
            {
                cPk.AddMethod(encKey);

                Stream cOut = null;

                PgpCompressedDataGenerator comData = new PgpCompressedDataGenerator(CompressionAlgorithmTag.Zip);
                try
                {
                    // Passing a buffer makes the encrypted layer write partial-length packets, so
                    // the file size need not be known in advance.
                    cOut = cPk.Open(outputStream, new byte[1 << 16]);
                    PgpLiteralDataGenerator lData = new PgpLiteralDataGenerator();
                    byte[] buffer = new byte[1 << 16];
                    Stream pOut = lData.Open(comData.Open(cOut), PgpLiteralData.Binary, pFileToCrypt.Name, pFileToCrypt.LastWriteTime, buffer);

                    await PipeFileContents(pFileToCrypt, pOut, buffer.Length, progress);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // Layers close from the inside out: the literal stream closes in
                    // PipeFileContents, then compression, then encryption, then armor, so each one
                    // finishes its output before the layer around it closes.
                    comData.Close();
                    if (cOut != null)
                    {
                        cOut.Flush();
                        cOut.Close();
                    }
                }
            }
            catch (PgpException ex)
            {
                throw ex;
            }
            finally
            {
                cPk.Close();
                if (armor)
                {
                    outputStream.Flush();
                    outputStream.Close();
                }
            }
        }

        private static async Task PipeFileContents(FileInfo file, Stream pOut, int bufSize, VellabexProgress progress = null)
        {
            // Progress is divided into StepMaxProgress steps, or 100 when no progress object is
            // given.
            int stepToProgress = (int)((int)(progress?.StepMaxProgress ?? 100f));
            int stepCount = 0;

            using (FileStream inputStream = file.OpenRead())
            {
                byte[] buf = new byte[bufSize];
                // This is the number of bytes per step. For example, a 1,000,000-byte file with
                // 100 steps gives 10,000 bytes, so each 65,536-byte read reports a step and only
                // about 16 steps are reported in total.
                int stepMaxCount = (int)(inputStream.Length / stepToProgress);
                int count = 0;
                int len;

                while ((len = inputStream.Read(buf, 0, buf.Length)) > 0)
                {
                    await pOut.WriteAsync(buf, 0, len);

                    count += len;

                    // The count restarts at zero instead of carrying the excess over, and the step
                    // index is passed before it is incremented, so the first report is 0.
                    if (count >= stepMaxCount)
                    {
                        count = 0;
                        progress?.ReportStepProgress(stepCount++);
                    }
                }

                // Closing pOut completes the literal packet before the caller closes the
                // compression and encryption layers.
                pOut.Close();
                inputStream.Close();
            }
        }
    }
}
