using System;
using Android.Graphics;

namespace PrideFen.Droid
{
    /// <summary>
    /// Encodes a bitmap as a Windows BMP file (24 bits per pixel, no compression), the format the
    /// fingerprint screens store a captured finger in. Android's Bitmap.Compress has no BMP
    /// format, so the file is written here.
    /// </summary>
    public static class AndroidBmpUtil
    {
        private const int FileHeaderSize = 14;
        private const int InfoHeaderSize = 40;
        private const int BytesPerPixel = 3;

        /// <summary>
        /// Pixels per metre written in the header: 500 dpi, the capture resolution of the
        /// fingerprint scanners.
        /// </summary>
        private const int PixelsPerMetre = 19685;

        /// <summary>
        /// Returns the BMP file bytes of the bitmap, or null when there is no bitmap. Rows are
        /// stored bottom-up and padded to four bytes, as the format requires; alpha is dropped.
        /// </summary>
        public static byte[] Save(Bitmap bitmap)
        {
            if (bitmap == null)
            {
                return null;
            }

            int width = bitmap.Width;
            int height = bitmap.Height;
            int rowSize = (width * BytesPerPixel + 3) & ~3;
            int imageSize = rowSize * height;
            int fileSize = FileHeaderSize + InfoHeaderSize + imageSize;

            byte[] bmp = new byte[fileSize];

            // BITMAPFILEHEADER
            bmp[0] = (byte)'B';
            bmp[1] = (byte)'M';
            WriteInt(bmp, 2, fileSize);
            WriteInt(bmp, 6, 0);
            WriteInt(bmp, 10, FileHeaderSize + InfoHeaderSize);

            // BITMAPINFOHEADER
            WriteInt(bmp, 14, InfoHeaderSize);
            WriteInt(bmp, 18, width);
            WriteInt(bmp, 22, height);
            WriteShort(bmp, 26, 1);
            WriteShort(bmp, 28, BytesPerPixel * 8);
            WriteInt(bmp, 30, 0);
            WriteInt(bmp, 34, imageSize);
            WriteInt(bmp, 38, PixelsPerMetre);
            WriteInt(bmp, 42, PixelsPerMetre);
            WriteInt(bmp, 46, 0);
            WriteInt(bmp, 50, 0);

            int offset = FileHeaderSize + InfoHeaderSize;
            for (int y = height - 1; y >= 0; y--)
            {
                int rowStart = offset;
                for (int x = 0; x < width; x++)
                {
                    int argb = bitmap.GetPixel(x, y);
                    bmp[offset++] = (byte)(argb & 0xFF);
                    bmp[offset++] = (byte)((argb >> 8) & 0xFF);
                    bmp[offset++] = (byte)((argb >> 16) & 0xFF);
                }
                offset = rowStart + rowSize;
            }

            return bmp;
        }

        private static void WriteInt(byte[] buffer, int offset, int value)
        {
            buffer[offset] = (byte)(value & 0xFF);
            buffer[offset + 1] = (byte)((value >> 8) & 0xFF);
            buffer[offset + 2] = (byte)((value >> 16) & 0xFF);
            buffer[offset + 3] = (byte)((value >> 24) & 0xFF);
        }

        private static void WriteShort(byte[] buffer, int offset, int value)
        {
            buffer[offset] = (byte)(value & 0xFF);
            buffer[offset + 1] = (byte)((value >> 8) & 0xFF);
        }
    }
}
