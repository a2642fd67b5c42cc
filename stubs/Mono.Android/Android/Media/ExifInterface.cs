// Stand-in for Android's Android.Media.ExifInterface (Mono.Android): reads the EXIF block of a JPEG (IFD0, Exif and
// GPS directories; ASCII, SHORT, LONG and RATIONAL values) and writes it back on SaveAttributes (JPEG only, as on
// Android). Values that don't fit a tag's format are ignored with a log line, as Android's ExifInterface does.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Android.Runtime;

namespace Android.Media
{
    public enum Orientation { Undefined = 0, Normal = 1, FlipHorizontal = 2, Rotate180 = 3, FlipVertical = 4, Transpose = 5, Rotate90 = 6, Transverse = 7, Rotate270 = 8 }

    [Register("android/media/ExifInterface", DoNotGenerateAcw = true)]
    public class ExifInterface : Java.Lang.Object
    {
        public const string TagOrientation = "Orientation";
        public const string TagDatetime = "DateTime";
        public const string TagDatetimeOriginal = "DateTimeOriginal";
        public const string TagMake = "Make";
        public const string TagModel = "Model";
        public const string TagSoftware = "Software";
        public const string TagImageWidth = "ImageWidth";
        public const string TagImageLength = "ImageLength";
        public const string TagFlash = "Flash";
        public const string TagFocalLength = "FocalLength";
        public const string TagExposureTime = "ExposureTime";
        public const string TagAperture = "FNumber";
        public const string TagIso = "ISOSpeedRatings";
        public const string TagWhiteBalance = "WhiteBalance";
        public const string TagGpsLatitude = "GPSLatitude";
        public const string TagGpsLatitudeRef = "GPSLatitudeRef";
        public const string TagGpsLongitude = "GPSLongitude";
        public const string TagGpsLongitudeRef = "GPSLongitudeRef";
        public const string TagGpsAltitude = "GPSAltitude";
        public const string TagGpsAltitudeRef = "GPSAltitudeRef";
        public const string TagGpsTimestamp = "GPSTimeStamp";
        public const string TagGpsDatestamp = "GPSDateStamp";
        public const string TagGpsProcessingMethod = "GPSProcessingMethod";
        public const int OrientationNormal = 1, OrientationRotate90 = 6, OrientationRotate180 = 3, OrientationRotate270 = 8, OrientationUndefined = 0;

        const int IFD0 = 0, EXIF = 1, GPS = 2;
        const ushort ASCII = 2, SHORT = 3, LONG = 4, RATIONAL = 5, BYTE = 1, UNDEFINED = 7;

        sealed class Tag { public string Name; public ushort Id; public int Ifd; public ushort Format; }

        /// <summary>
        /// Only the tags in this table are read from a file or written by SaveAttributes; Android's
        /// ExifInterface knows many more. SetAttribute still keeps an unknown tag in memory, but
        /// BuildApp1 skips it.
        /// </summary>
        static readonly Tag[] sTags =
        {
            new Tag { Name = TagImageWidth, Id = 0x0100, Ifd = IFD0, Format = LONG },
            new Tag { Name = TagImageLength, Id = 0x0101, Ifd = IFD0, Format = LONG },
            new Tag { Name = TagMake, Id = 0x010F, Ifd = IFD0, Format = ASCII },
            new Tag { Name = TagModel, Id = 0x0110, Ifd = IFD0, Format = ASCII },
            new Tag { Name = TagOrientation, Id = 0x0112, Ifd = IFD0, Format = SHORT },
            new Tag { Name = TagSoftware, Id = 0x0131, Ifd = IFD0, Format = ASCII },
            new Tag { Name = TagDatetime, Id = 0x0132, Ifd = IFD0, Format = ASCII },
            new Tag { Name = TagExposureTime, Id = 0x829A, Ifd = EXIF, Format = RATIONAL },
            new Tag { Name = TagAperture, Id = 0x829D, Ifd = EXIF, Format = RATIONAL },
            new Tag { Name = TagIso, Id = 0x8827, Ifd = EXIF, Format = SHORT },
            new Tag { Name = TagDatetimeOriginal, Id = 0x9003, Ifd = EXIF, Format = ASCII },
            new Tag { Name = TagFlash, Id = 0x9209, Ifd = EXIF, Format = SHORT },
            new Tag { Name = TagFocalLength, Id = 0x920A, Ifd = EXIF, Format = RATIONAL },
            new Tag { Name = TagWhiteBalance, Id = 0xA403, Ifd = EXIF, Format = SHORT },
            new Tag { Name = TagGpsLatitudeRef, Id = 0x0001, Ifd = GPS, Format = ASCII },
            new Tag { Name = TagGpsLatitude, Id = 0x0002, Ifd = GPS, Format = RATIONAL },
            new Tag { Name = TagGpsLongitudeRef, Id = 0x0003, Ifd = GPS, Format = ASCII },
            new Tag { Name = TagGpsLongitude, Id = 0x0004, Ifd = GPS, Format = RATIONAL },
            new Tag { Name = TagGpsAltitudeRef, Id = 0x0005, Ifd = GPS, Format = BYTE },
            new Tag { Name = TagGpsAltitude, Id = 0x0006, Ifd = GPS, Format = RATIONAL },
            new Tag { Name = TagGpsTimestamp, Id = 0x0007, Ifd = GPS, Format = RATIONAL },
            new Tag { Name = TagGpsProcessingMethod, Id = 0x001B, Ifd = GPS, Format = UNDEFINED },
            new Tag { Name = TagGpsDatestamp, Id = 0x001D, Ifd = GPS, Format = ASCII },
        };

        readonly string mFilename;
        readonly Dictionary<string, string> mAttributes = new Dictionary<string, string>();

        public ExifInterface(string filename)
        {
            mFilename = filename ?? throw new Java.Lang.NullPointerException("filename cannot be null");
            if (!File.Exists(filename)) throw new Java.IO.FileNotFoundException(filename);
            try { Read(File.ReadAllBytes(filename)); }
            catch (Exception e) when (!(e is Java.Lang.Throwable)) { Android.Util.Log.Warn("ExifInterface", "Invalid image: " + e.Message); }
        }

        public ExifInterface(Stream inputStream)
        {
            using var ms = new MemoryStream();
            inputStream.CopyTo(ms);
            try { Read(ms.ToArray()); } catch (Exception e) { Android.Util.Log.Warn("ExifInterface", "Invalid image: " + e.Message); }
        }

        public string GetAttribute(string tag) => mAttributes.TryGetValue(tag, out var v) ? v : null;

        public int GetAttributeInt(string tag, int defaultValue)
        {
            var v = GetAttribute(tag);
            if (v == null) return defaultValue;
            return int.TryParse(v.Split(',')[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out var i) ? i : defaultValue;
        }

        public double GetAttributeDouble(string tag, double defaultValue)
        {
            var v = GetAttribute(tag);
            if (v == null) return defaultValue;
            var first = v.Split(',')[0];
            var slash = first.IndexOf('/');
            if (slash > 0 && double.TryParse(first.Substring(0, slash), NumberStyles.Float, CultureInfo.InvariantCulture, out var n)
                && double.TryParse(first.Substring(slash + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out var d) && d != 0)
                return n / d;
            return double.TryParse(first, NumberStyles.Float, CultureInfo.InvariantCulture, out var x) ? x : defaultValue;
        }

        public bool HasAttribute(string tag) => mAttributes.ContainsKey(tag);

        public void SetAttribute(string tag, string value)
        {
            var t = sTags.FirstOrDefault(x => x.Name == tag);
            if (value == null) { mAttributes.Remove(tag); return; }
            if (t != null && !Fits(t, value))
            {
                Android.Util.Log.Warn("ExifInterface", "Given tag (" + tag + ") value didn't match with one of expected formats");
                return;
            }
            mAttributes[tag] = value;
        }

        static bool Fits(Tag t, string value)
        {
            switch (t.Format)
            {
                case SHORT:
                case LONG:
                case BYTE:
                    return value.Split(',').All(p => long.TryParse(p.Trim(), out _));
                case RATIONAL:
                    return value.Split(',').All(p =>
                    {
                        var s = p.Split('/');
                        return s.Length == 2 && long.TryParse(s[0].Trim(), out _) && long.TryParse(s[1].Trim(), out _);
                    });
                default:
                    return true;
            }
        }

        public bool GetLatLong(float[] output)
        {
            var lat = GetAttribute(TagGpsLatitude);
            var lon = GetAttribute(TagGpsLongitude);
            // Android's GetLatLong returns false unless both reference tags exist too; here a
            // missing reference counts as north or east.
            if (lat == null || lon == null) return false;
            try
            {
                output[0] = (float)(Dms(lat) * (GetAttribute(TagGpsLatitudeRef) == "S" ? -1 : 1));
                output[1] = (float)(Dms(lon) * (GetAttribute(TagGpsLongitudeRef) == "W" ? -1 : 1));
                return true;
            }
            catch { return false; }
        }

        static double Dms(string v)
        {
            var parts = v.Split(',').Select(p => { var s = p.Split('/'); return double.Parse(s[0], CultureInfo.InvariantCulture) / double.Parse(s[1], CultureInfo.InvariantCulture); }).ToArray();
            return parts[0] + parts[1] / 60 + parts[2] / 3600;
        }

        public int RotationDegrees => GetAttributeInt(TagOrientation, 1) switch { 6 => 90, 3 => 180, 8 => 270, _ => 0 };

        // ---------- reading ----------
        void Read(byte[] data)
        {
            // Any file that isn't a JPEG yields no attributes here, whereas Android also reads
            // EXIF from other formats such as PNG, WebP and HEIF.
            if (data.Length < 4 || data[0] != 0xFF || data[1] != 0xD8) return;   // not a JPEG: no EXIF
            int pos = 2;
            while (pos + 4 <= data.Length && data[pos] == 0xFF)
            {
                var marker = data[pos + 1];
                if (marker == 0xDA || marker == 0xD9) break;
                int len = (data[pos + 2] << 8) | data[pos + 3];
                if (marker == 0xE1 && len > 8 && Encoding.ASCII.GetString(data, pos + 4, 4) == "Exif")
                {
                    ReadTiff(data, pos + 10, len - 8);
                    return;
                }
                pos += 2 + len;
            }
        }

        void ReadTiff(byte[] d, int start, int length)
        {
            bool le = d[start] == 'I';
            int U16(int o) => le ? d[start + o] | (d[start + o + 1] << 8) : (d[start + o] << 8) | d[start + o + 1];
            long U32(int o) => le ? (uint)(d[start + o] | (d[start + o + 1] << 8) | (d[start + o + 2] << 16) | (d[start + o + 3] << 24))
                                  : (uint)((d[start + o] << 24) | (d[start + o + 1] << 16) | (d[start + o + 2] << 8) | d[start + o + 3]);
            void Ifd(int offset, int ifd, int depth)
            {
                if (offset <= 0 || offset + 2 > length || depth > 3) return;
                int n = U16(offset);
                for (int i = 0; i < n; i++)
                {
                    int e = offset + 2 + i * 12;
                    if (e + 12 > length) return;
                    int tag = U16(e), fmt = U16(e + 2);
                    long count = U32(e + 4);
                    int size = fmt switch { 1 => 1, 2 => 1, 3 => 2, 4 => 4, 5 => 8, 7 => 1, 9 => 4, 10 => 8, _ => 1 } * (int)Math.Min(count, 1 << 20);
                    int vo = size <= 4 ? e + 8 : (int)U32(e + 8);
                    if (vo + size > length) continue;
                    if (ifd == IFD0 && tag == 0x8769) { Ifd((int)U32(e + 8), EXIF, depth + 1); continue; }
                    if (ifd == IFD0 && tag == 0x8825) { Ifd((int)U32(e + 8), GPS, depth + 1); continue; }
                    var t = sTags.FirstOrDefault(x => x.Id == tag && x.Ifd == ifd);
                    if (t == null) continue;
                    string v;
                    switch (fmt)
                    {
                        case ASCII: v = Encoding.ASCII.GetString(d, start + vo, size).TrimEnd('\0'); break;
                        case SHORT: v = string.Join(",", Enumerable.Range(0, (int)count).Select(k => U16(vo + k * 2).ToString(CultureInfo.InvariantCulture))); break;
                        case LONG: v = string.Join(",", Enumerable.Range(0, (int)count).Select(k => U32(vo + k * 4).ToString(CultureInfo.InvariantCulture))); break;
                        case RATIONAL: v = string.Join(",", Enumerable.Range(0, (int)count).Select(k => U32(vo + k * 8) + "/" + U32(vo + k * 8 + 4))); break;
                        case BYTE: v = string.Join(",", Enumerable.Range(0, (int)count).Select(k => d[start + vo + k].ToString(CultureInfo.InvariantCulture))); break;
                        default: v = Encoding.ASCII.GetString(d, start + vo, size).TrimEnd('\0'); break;
                    }
                    mAttributes[t.Name] = v;
                }
            }
            Ifd((int)U32(4), IFD0, 0);
        }

        // ---------- writing ----------
        public void SaveAttributes()
        {
            // An instance built from a stream has no file name, so File.ReadAllBytes throws a .NET
            // ArgumentNullException here; Android throws an IOException when saving is not
            // supported for the input.
            var data = File.ReadAllBytes(mFilename);
            if (data.Length < 4 || data[0] != 0xFF || data[1] != 0xD8)
                throw new Java.IO.IOException("ExifInterface only supports saving attributes on JPEG formats.");
            // The old Exif APP1 segment is dropped whole, so its thumbnail and any tag outside the
            // table are lost on save; Android keeps the thumbnail and the other tags it read.
            var app1 = BuildApp1();
            using var ms = new MemoryStream();
            ms.Write(data, 0, 2);
            ms.Write(app1, 0, app1.Length);
            int pos = 2;
            while (pos + 4 <= data.Length && data[pos] == 0xFF && data[pos + 1] != 0xDA)
            {
                int len = (data[pos + 2] << 8) | data[pos + 3];
                bool exif = data[pos + 1] == 0xE1 && len > 8 && Encoding.ASCII.GetString(data, pos + 4, 4) == "Exif";
                if (!exif) ms.Write(data, pos, 2 + len);
                pos += 2 + len;
            }
            ms.Write(data, pos, data.Length - pos);
            File.WriteAllBytes(mFilename, ms.ToArray());
        }

        byte[] BuildApp1()
        {
            var byIfd = new List<(Tag tag, string value)>[3];
            for (int i = 0; i < 3; i++) byIfd[i] = new List<(Tag, string)>();
            foreach (var kv in mAttributes)
            {
                var t = sTags.FirstOrDefault(x => x.Name == kv.Key);
                if (t != null && Fits(t, kv.Value)) byIfd[t.Ifd].Add((t, kv.Value));
            }
            // IFD0 gets pointers to the Exif and GPS directories when they have entries
            var tiff = new List<byte> { (byte)'I', (byte)'I', 42, 0, 8, 0, 0, 0 };
            int ifd0Count = byIfd[IFD0].Count + (byIfd[EXIF].Count > 0 ? 1 : 0) + (byIfd[GPS].Count > 0 ? 1 : 0);
            var layout = new List<(int ifd, int offset)>();
            int offset = 8;
            int Size(int count) => 2 + count * 12 + 4;
            int DataSize(List<(Tag tag, string value)> l) => l.Sum(e => { var b = Encode(e.tag, e.value); return b.Length > 4 ? b.Length + (b.Length & 1) : 0; });
            int ifd0Size = Size(ifd0Count) + DataSize(byIfd[IFD0]);
            int exifOffset = offset + ifd0Size;
            int exifSize = byIfd[EXIF].Count > 0 ? Size(byIfd[EXIF].Count) + DataSize(byIfd[EXIF]) : 0;
            int gpsOffset = exifOffset + exifSize;

            void WriteIfd(int at, List<(Tag tag, string value)> entries, List<(ushort id, ushort fmt, int count, byte[] bytes)> extra)
            {
                var all = entries.Select(e => (id: e.tag.Id, fmt: e.tag.Format, count: Count(e.tag, e.value), bytes: Encode(e.tag, e.value))).Concat(extra).OrderBy(e => e.id).ToList();
                var buf = new List<byte>();
                buf.AddRange(BitConverter.GetBytes((ushort)all.Count));
                int dataAt = at + Size(all.Count);
                var dataBuf = new List<byte>();
                foreach (var e in all)
                {
                    buf.AddRange(BitConverter.GetBytes(e.id));
                    buf.AddRange(BitConverter.GetBytes(e.fmt));
                    buf.AddRange(BitConverter.GetBytes(e.count));
                    if (e.bytes.Length <= 4)
                    {
                        var v = new byte[4];
                        Array.Copy(e.bytes, v, e.bytes.Length);
                        buf.AddRange(v);
                    }
                    else
                    {
                        buf.AddRange(BitConverter.GetBytes(dataAt + dataBuf.Count));
                        dataBuf.AddRange(e.bytes);
                        if ((e.bytes.Length & 1) == 1) dataBuf.Add(0);
                    }
                }
                buf.AddRange(BitConverter.GetBytes(0));
                tiff.AddRange(buf);
                tiff.AddRange(dataBuf);
            }

            var pointers = new List<(ushort, ushort, int, byte[])>();
            if (byIfd[EXIF].Count > 0) pointers.Add((0x8769, LONG, 1, BitConverter.GetBytes(exifOffset)));
            if (byIfd[GPS].Count > 0) pointers.Add((0x8825, LONG, 1, BitConverter.GetBytes(gpsOffset)));
            WriteIfd(8, byIfd[IFD0], pointers);
            if (byIfd[EXIF].Count > 0) WriteIfd(exifOffset, byIfd[EXIF], new List<(ushort, ushort, int, byte[])>());
            if (byIfd[GPS].Count > 0) WriteIfd(gpsOffset, byIfd[GPS], new List<(ushort, ushort, int, byte[])>());

            var payload = new List<byte>(Encoding.ASCII.GetBytes("Exif\0\0"));
            payload.AddRange(tiff);
            var seg = new List<byte> { 0xFF, 0xE1, (byte)((payload.Count + 2) >> 8), (byte)((payload.Count + 2) & 0xFF) };
            seg.AddRange(payload);
            return seg.ToArray();
        }

        static int Count(Tag t, string v)
        {
            switch (t.Format)
            {
                case ASCII: return Encoding.ASCII.GetByteCount(v) + 1;
                case UNDEFINED: return Encoding.ASCII.GetByteCount(v);
                default: return v.Split(',').Length;
            }
        }

        static byte[] Encode(Tag t, string v)
        {
            switch (t.Format)
            {
                case ASCII: return Encoding.ASCII.GetBytes(v + "\0");
                case UNDEFINED: return Encoding.ASCII.GetBytes(v);
                case SHORT: return v.Split(',').SelectMany(p => BitConverter.GetBytes((ushort)long.Parse(p.Trim(), CultureInfo.InvariantCulture))).ToArray();
                case LONG: return v.Split(',').SelectMany(p => BitConverter.GetBytes((uint)long.Parse(p.Trim(), CultureInfo.InvariantCulture))).ToArray();
                case BYTE: return v.Split(',').Select(p => (byte)long.Parse(p.Trim(), CultureInfo.InvariantCulture)).ToArray();
                case RATIONAL:
                    return v.Split(',').SelectMany(p =>
                    {
                        var s = p.Split('/');
                        return BitConverter.GetBytes((uint)long.Parse(s[0].Trim(), CultureInfo.InvariantCulture)).Concat(BitConverter.GetBytes((uint)long.Parse(s[1].Trim(), CultureInfo.InvariantCulture)));
                    }).ToArray();
            }
            return new byte[0];
        }
    }
}
