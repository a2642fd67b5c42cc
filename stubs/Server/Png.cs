// Stand-in for the app's backend: the pictures it serves (operation icons, profile photos with
// no upload yet, seed images) are plain one-colour PNGs made here.
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace PrideFen.Server
{
    public static class Png
    {
        private static readonly uint[] CrcTable = MakeCrcTable();

        /// <summary>
        /// A square PNG of one colour, given as "#rrggbb".
        /// </summary>
        public static byte[] Solid(int pSize, string pColour)
        {
            string hex = (pColour ?? "").TrimStart('#');
            int rgb;
            if (hex.Length != 6 || !int.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out rgb))
            {
                rgb = 0x607D8B;
            }
            byte red = (byte)(rgb >> 16);
            byte green = (byte)(rgb >> 8);
            byte blue = (byte)rgb;
            var raw = new byte[(pSize * 3 + 1) * pSize];
            for (int y = 0; y < pSize; y++)
            {
                int row = y * (pSize * 3 + 1);
                raw[row] = 0;
                for (int x = 0; x < pSize; x++)
                {
                    raw[row + 1 + x * 3] = red;
                    raw[row + 2 + x * 3] = green;
                    raw[row + 3 + x * 3] = blue;
                }
            }
            byte[] compressed;
            using (var buffer = new MemoryStream())
            {
                using (var zlib = new ZLibStream(buffer, CompressionLevel.Optimal, true))
                {
                    zlib.Write(raw, 0, raw.Length);
                }
                compressed = buffer.ToArray();
            }
            using (var png = new MemoryStream())
            {
                png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
                var header = new byte[13];
                WriteInt(header, 0, pSize);
                WriteInt(header, 4, pSize);
                header[8] = 8;  // bits per channel
                header[9] = 2;  // RGB
                Chunk(png, "IHDR", header);
                Chunk(png, "IDAT", compressed);
                Chunk(png, "IEND", new byte[0]);
                return png.ToArray();
            }
        }

        /// <summary>
        /// A stable colour for a name, so the same operation always gets the same icon.
        /// </summary>
        public static string ColourFor(string pName)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(pName ?? "");
            uint hash = Crc(bytes, 0, bytes.Length);
            return "#" + ((hash & 0x7F7F7F) + 0x202020).ToString("x6", CultureInfo.InvariantCulture);
        }

        private static void Chunk(Stream pStream, string pType, byte[] pData)
        {
            var length = new byte[4];
            WriteInt(length, 0, pData.Length);
            pStream.Write(length, 0, 4);
            var body = new byte[4 + pData.Length];
            Encoding.ASCII.GetBytes(pType).CopyTo(body, 0);
            pData.CopyTo(body, 4);
            pStream.Write(body, 0, body.Length);
            var crc = new byte[4];
            WriteInt(crc, 0, (int)Crc(body, 0, body.Length));
            pStream.Write(crc, 0, 4);
        }

        private static void WriteInt(byte[] pBuffer, int pOffset, int pValue)
        {
            pBuffer[pOffset] = (byte)(pValue >> 24);
            pBuffer[pOffset + 1] = (byte)(pValue >> 16);
            pBuffer[pOffset + 2] = (byte)(pValue >> 8);
            pBuffer[pOffset + 3] = (byte)pValue;
        }

        private static uint Crc(byte[] pData, int pOffset, int pCount)
        {
            uint crc = 0xFFFFFFFF;
            for (int i = pOffset; i < pOffset + pCount && i < pData.Length; i++)
            {
                crc = CrcTable[(crc ^ pData[i]) & 0xFF] ^ (crc >> 8);
            }
            return crc ^ 0xFFFFFFFF;
        }

        private static uint[] MakeCrcTable()
        {
            var table = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++)
                {
                    c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                }
                table[n] = c;
            }
            return table;
        }
    }
}
