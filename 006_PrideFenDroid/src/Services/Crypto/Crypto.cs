// The password-based file cipher that NativeZipService calls as System.Security.Cryptography.Crypto
// (the app's own helper, kept in the BCL-looking namespace its callers name).
using System.IO;

namespace System.Security.Cryptography
{
    /// <summary>
    /// Encrypts and decrypts whole byte arrays with a password. The key is derived from the
    /// password with PBKDF2 (SHA-256) and a random salt, the data is encrypted with AES-256 in CBC
    /// mode with a random IV, and an HMAC-SHA256 over salt, IV and cipher text detects a wrong
    /// password or damaged data. Layout: magic "PFC1" | salt (16) | IV (16) | cipher text | HMAC (32).
    /// </summary>
    public static class Crypto
    {
        private static readonly byte[] Magic = { (byte)'P', (byte)'F', (byte)'C', (byte)'1' };
        private const int SaltSize = 16;
        private const int IvSize = 16;
        private const int MacSize = 32;
        private const int Iterations = 100000;
        private const int BlockSize = 64 * 1024;

        /// <summary>
        /// Returns the encrypted form of data. progress, when given, is called with the number of
        /// plain bytes processed so far and the total after each block.
        /// </summary>
        public static byte[] EncryptFromByteArray(byte[] data, string password, Action<int, int> progress = null)
        {
            if (data == null)
                throw new ArgumentNullException(nameof(data));
            if (password == null)
                throw new ArgumentNullException(nameof(password));

            byte[] salt = RandomNumberGenerator.GetBytes(SaltSize);
            byte[] iv = RandomNumberGenerator.GetBytes(IvSize);
            DeriveKeys(password, salt, out byte[] encKey, out byte[] macKey);

            using (var output = new MemoryStream(data.Length + 128))
            {
                output.Write(Magic, 0, Magic.Length);
                output.Write(salt, 0, salt.Length);
                output.Write(iv, 0, iv.Length);

                using (Aes aes = Aes.Create())
                {
                    aes.Key = encKey;
                    aes.IV = iv;
                    aes.Mode = CipherMode.CBC;
                    aes.Padding = PaddingMode.PKCS7;
                    using (ICryptoTransform encryptor = aes.CreateEncryptor())
                    using (var cryptoStream = new CryptoStream(output, encryptor, CryptoStreamMode.Write, leaveOpen: true))
                    {
                        Transfer(data, cryptoStream, progress);
                        cryptoStream.FlushFinalBlock();
                    }
                }

                byte[] body = output.ToArray();
                byte[] mac;
                using (var hmac = new HMACSHA256(macKey))
                {
                    mac = hmac.ComputeHash(body, Magic.Length, body.Length - Magic.Length);
                }

                output.Write(mac, 0, mac.Length);
                return output.ToArray();
            }
        }

        /// <summary>
        /// Returns the plain data of an array made by EncryptFromByteArray. A wrong password or
        /// damaged data throws CryptographicException. progress is called as for encryption, with
        /// the number of encrypted bytes processed.
        /// </summary>
        public static byte[] DecryptToByteArray(byte[] data, string password, Action<int, int> progress = null)
        {
            if (data == null)
                throw new ArgumentNullException(nameof(data));
            if (password == null)
                throw new ArgumentNullException(nameof(password));

            int headerSize = Magic.Length + SaltSize + IvSize;
            if (data.Length < headerSize + MacSize + IvSize)
                throw new CryptographicException("The data is too short to be encrypted content.");
            for (int i = 0; i < Magic.Length; i++)
            {
                if (data[i] != Magic[i])
                    throw new CryptographicException("The data is not encrypted content.");
            }

            byte[] salt = new byte[SaltSize];
            byte[] iv = new byte[IvSize];
            Buffer.BlockCopy(data, Magic.Length, salt, 0, SaltSize);
            Buffer.BlockCopy(data, Magic.Length + SaltSize, iv, 0, IvSize);
            DeriveKeys(password, salt, out byte[] encKey, out byte[] macKey);

            int macOffset = data.Length - MacSize;
            byte[] expectedMac;
            using (var hmac = new HMACSHA256(macKey))
            {
                expectedMac = hmac.ComputeHash(data, Magic.Length, macOffset - Magic.Length);
            }
            byte[] actualMac = new byte[MacSize];
            Buffer.BlockCopy(data, macOffset, actualMac, 0, MacSize);
            if (!CryptographicOperations.FixedTimeEquals(expectedMac, actualMac))
                throw new CryptographicException("Wrong password or damaged data.");

            int cipherLength = macOffset - headerSize;
            byte[] cipher = new byte[cipherLength];
            Buffer.BlockCopy(data, headerSize, cipher, 0, cipherLength);

            using (var output = new MemoryStream(cipherLength))
            {
                using (Aes aes = Aes.Create())
                {
                    aes.Key = encKey;
                    aes.IV = iv;
                    aes.Mode = CipherMode.CBC;
                    aes.Padding = PaddingMode.PKCS7;
                    using (ICryptoTransform decryptor = aes.CreateDecryptor())
                    using (var cryptoStream = new CryptoStream(output, decryptor, CryptoStreamMode.Write, leaveOpen: true))
                    {
                        Transfer(cipher, cryptoStream, progress);
                        cryptoStream.FlushFinalBlock();
                    }
                }
                return output.ToArray();
            }
        }

        /// <summary>
        /// One PBKDF2 run gives 64 bytes: the first 32 are the AES key, the last 32 the HMAC key.
        /// </summary>
        private static void DeriveKeys(string password, byte[] salt, out byte[] encKey, out byte[] macKey)
        {
            byte[] keys = Rfc2898DeriveBytes.Pbkdf2(password, salt, Iterations, HashAlgorithmName.SHA256, 64);
            encKey = new byte[32];
            macKey = new byte[32];
            Buffer.BlockCopy(keys, 0, encKey, 0, 32);
            Buffer.BlockCopy(keys, 32, macKey, 0, 32);
        }

        private static void Transfer(byte[] source, Stream destination, Action<int, int> progress)
        {
            int total = source.Length;
            int processed = 0;
            while (processed < total)
            {
                int count = Math.Min(BlockSize, total - processed);
                destination.Write(source, processed, count);
                processed += count;
                progress?.Invoke(processed, total);
            }
        }
    }
}
