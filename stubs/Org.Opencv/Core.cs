// Stand-in for OpenCV's Java binding, package org.opencv.core (Org.Opencv.Core), as the app calls it: a facade handing
// on to OpenCvSharp4 (the real OpenCV 4 native library from OpenCvSharp4.official.runtime.linux-x64). A Mat wraps one
// OpenCvSharp.Mat for its whole life, so output arguments (new Mat() filled by a call) work as in Java. Types and
// constants keep Java's values (CvType.Cv8uc4 == 24, Core.BorderReplicate == 1...). MatOfPoint/MatOfInt/MatOfFloat keep
// Java's layouts (N×1 CV_32SC2 / CV_32SC1 / CV_32FC1). Mats are plain .NET objects (not Java.Lang.Object peers), so
// their native memory goes with them. Every org.opencv member the app calls is handed on (none throws
// NotSupportedException); OpenCV functions the app does not call are simply absent.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Cv = OpenCvSharp;

namespace Org.Opencv.Core
{
    public static class CvType
    {
        public const int Cv8u = 0, Cv8s = 1, Cv16u = 2, Cv16s = 3, Cv32s = 4, Cv32f = 5, Cv64f = 6;
        public const int Cv8uc1 = 0, Cv8uc2 = 8, Cv8uc3 = 16, Cv8uc4 = 24;
        public const int Cv8sc1 = 1, Cv8sc2 = 9, Cv8sc3 = 17, Cv8sc4 = 25;
        public const int Cv16uc1 = 2, Cv16uc2 = 10, Cv16uc3 = 18, Cv16uc4 = 26;
        public const int Cv16sc1 = 3, Cv16sc2 = 11, Cv16sc3 = 19, Cv16sc4 = 27;
        public const int Cv32sc1 = 4, Cv32sc2 = 12, Cv32sc3 = 20, Cv32sc4 = 28;
        public const int Cv32fc1 = 5, Cv32fc2 = 13, Cv32fc3 = 21, Cv32fc4 = 29;
        public const int Cv64fc1 = 6, Cv64fc2 = 14, Cv64fc3 = 22, Cv64fc4 = 30;

        public static int MakeType(int depth, int channels) => (depth & 7) + ((channels - 1) << 3);

        public static int Channels(int type) => (type >> 3) + 1;

        public static int Depth(int type) => type & 7;

        public static int ELEM_SIZE(int type)
        {
            switch (Depth(type))
            {
                case Cv8u:
                case Cv8s: return Channels(type);
                case Cv16u:
                case Cv16s: return 2 * Channels(type);
                case Cv32s:
                case Cv32f: return 4 * Channels(type);
                default: return 8 * Channels(type);
            }
        }
    }

    public class Point
    {
        public double X;
        public double Y;

        public Point() { }

        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        public Point Clone() => new Point(X, Y);

        public double Dot(Point p) => X * p.X + Y * p.Y;

        public bool Inside(Rect r) => r.Contains(this);

        public override bool Equals(object obj) => obj is Point p && p.X == X && p.Y == Y;

        public override int GetHashCode() => X.GetHashCode() * 31 + Y.GetHashCode();

        public override string ToString() => "{" + X + ", " + Y + "}";

        internal Cv.Point ToCv() => new Cv.Point((int)X, (int)Y);
    }

    public class Size
    {
        public double Width;
        public double Height;

        public Size() { }

        public Size(double width, double height)
        {
            Width = width;
            Height = height;
        }

        public Size(Point p)
        {
            Width = p.X;
            Height = p.Y;
        }

        public double Area() => Width * Height;

        public bool Empty() => Width <= 0 || Height <= 0;

        public Size Clone() => new Size(Width, Height);

        public override bool Equals(object obj) => obj is Size s && s.Width == Width && s.Height == Height;

        public override int GetHashCode() => Width.GetHashCode() * 31 + Height.GetHashCode();

        public override string ToString() => (int)Width + "x" + (int)Height;

        internal Cv.Size ToCv() => new Cv.Size((int)Width, (int)Height);
    }

    public class Rect
    {
        public int X;
        public int Y;
        public int Width;
        public int Height;

        public Rect() { }

        public Rect(int x, int y, int width, int height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        /// <summary>The rectangle spanned by two opposite corners.</summary>
        public Rect(Point p1, Point p2)
        {
            X = (int)(p1.X < p2.X ? p1.X : p2.X);
            Y = (int)(p1.Y < p2.Y ? p1.Y : p2.Y);
            Width = (int)(p1.X > p2.X ? p1.X : p2.X) - X;
            Height = (int)(p1.Y > p2.Y ? p1.Y : p2.Y) - Y;
        }

        public Rect(Point p, Size s) : this((int)p.X, (int)p.Y, (int)s.Width, (int)s.Height) { }

        public Point Tl() => new Point(X, Y);

        public Point Br() => new Point(X + Width, Y + Height);

        public Size Size() => new Size(Width, Height);

        public double Area() => (double)Width * Height;

        public bool Empty() => Width <= 0 || Height <= 0;

        public bool Contains(Point p) => X <= p.X && p.X < X + Width && Y <= p.Y && p.Y < Y + Height;

        public Rect Clone() => new Rect(X, Y, Width, Height);

        public override bool Equals(object obj) => obj is Rect r && r.X == X && r.Y == Y && r.Width == Width && r.Height == Height;

        public override int GetHashCode() => ((X * 31 + Y) * 31 + Width) * 31 + Height;

        public override string ToString() => "{" + X + ", " + Y + ", " + Width + "x" + Height + "}";

        internal Cv.Rect ToCv() => new Cv.Rect(X, Y, Width, Height);

        internal static Rect FromCv(Cv.Rect r) => new Rect(r.X, r.Y, r.Width, r.Height);
    }

    public class Scalar
    {
        public double[] Val;

        public Scalar(double v0, double v1, double v2, double v3)
        {
            Val = new[] { v0, v1, v2, v3 };
        }

        public Scalar(double v0, double v1, double v2) : this(v0, v1, v2, 0) { }

        public Scalar(double v0) : this(v0, 0, 0, 0) { }

        public Scalar(double[] vals)
        {
            Val = new double[4];
            if (vals != null)
                Array.Copy(vals, Val, Math.Min(4, vals.Length));
        }

        public static Scalar All(double v) => new Scalar(v, v, v, v);

        public Scalar Clone() => new Scalar(Val);

        public override bool Equals(object obj) => obj is Scalar s && s.Val.SequenceEqual(Val);

        public override int GetHashCode() => Val.Aggregate(17, (h, v) => h * 31 + v.GetHashCode());

        public override string ToString() => "[" + string.Join(", ", Val) + "]";

        internal Cv.Scalar ToCv() => new Cv.Scalar(Val[0], Val[1], Val[2], Val[3]);

        internal static Scalar FromCv(Cv.Scalar s) => new Scalar(s.Val0, s.Val1, s.Val2, s.Val3);
    }

    public class Mat : IDisposable
    {
        /// <summary>The OpenCvSharp matrix this Mat stands for (kept for its whole life).</summary>
        public Cv.Mat Native { get; }

        public Mat()
        {
            Native = new Cv.Mat();
        }

        public Mat(int rows, int cols, int type)
        {
            Native = new Cv.Mat(rows, cols, (Cv.MatType)type);
        }

        public Mat(int rows, int cols, int type, Scalar s)
        {
            Native = new Cv.Mat(rows, cols, (Cv.MatType)type, s.ToCv());
        }

        public Mat(Size size, int type)
        {
            Native = new Cv.Mat((int)size.Height, (int)size.Width, (Cv.MatType)type);
        }

        public Mat(Size size, int type, Scalar s)
        {
            Native = new Cv.Mat((int)size.Height, (int)size.Width, (Cv.MatType)type, s.ToCv());
        }

        /// <summary>A region of m (sharing its data), as Java's Mat(Mat, Rect).</summary>
        public Mat(Mat m, Rect roi)
        {
            Native = new Cv.Mat(m.Native, roi.ToCv());
        }

        public Mat(Cv.Mat native)
        {
            Native = native ?? throw new ArgumentNullException(nameof(native));
        }

        public static Mat Zeros(int rows, int cols, int type) => new Mat(rows, cols, type, Scalar.All(0));

        public static Mat Zeros(Size size, int type) => new Mat(size, type, Scalar.All(0));

        public static Mat Ones(int rows, int cols, int type) => new Mat(new Cv.Mat(rows, cols, (Cv.MatType)type, Cv.Scalar.All(1)));

        public static Mat Eye(int rows, int cols, int type) => new Mat(Cv.Mat.Eye(rows, cols, (Cv.MatType)type).ToMat());

        public int Rows() => Native.Rows;

        public int Cols() => Native.Cols;

        public int Width() => Native.Cols;

        public int Height() => Native.Rows;

        public int Type() => (int)Native.Type();

        public int Depth() => Native.Depth();

        public int Channels() => Native.Channels();

        public int Dims() => Native.Dims;

        public long Total() => Native.Total();

        public long ElemSize() => Native.ElemSize();

        public bool Empty() => Native.Empty();

        public bool IsContinuous() => Native.IsContinuous();

        public bool IsSubmatrix() => Native.IsSubmatrix();

        public Size Size() => new Size(Native.Cols, Native.Rows);

        public Mat Clone() => new Mat(Native.Clone());

        public Mat Submat(Rect roi) => new Mat(this, roi);

        public Mat Submat(int rowStart, int rowEnd, int colStart, int colEnd) =>
            new Mat(Native.SubMat(rowStart, rowEnd, colStart, colEnd));

        public Mat Row(int y) => new Mat(Native.Row(y));

        public Mat Col(int x) => new Mat(Native.Col(x));

        public Mat T() => new Mat(Native.T().ToMat());

        public Mat Reshape(int cn, int rows) => new Mat(Native.Reshape(cn, rows));

        public Mat Reshape(int cn) => new Mat(Native.Reshape(cn, 0));

        public void Create(int rows, int cols, int type) => Native.Create(rows, cols, (Cv.MatType)type);

        public void Create(Size size, int type) => Native.Create((int)size.Height, (int)size.Width, (Cv.MatType)type);

        public void ConvertTo(Mat m, int rtype) => Native.ConvertTo(m.Native, (Cv.MatType)ToConvertType(rtype));

        public void ConvertTo(Mat m, int rtype, double alpha) => Native.ConvertTo(m.Native, (Cv.MatType)ToConvertType(rtype), alpha);

        public void ConvertTo(Mat m, int rtype, double alpha, double beta) => Native.ConvertTo(m.Native, (Cv.MatType)ToConvertType(rtype), alpha, beta);

        // Java passes a negative rtype for "same as source"; OpenCvSharp wants a real type.
        private int ToConvertType(int rtype) => rtype < 0 ? (int)Native.Type() : rtype;

        public void CopyTo(Mat m) => Native.CopyTo(m.Native);

        public void CopyTo(Mat m, Mat mask) => Native.CopyTo(m.Native, mask.Native);

        public Mat SetTo(Scalar s)
        {
            Native.SetTo(s.ToCv());
            return this;
        }

        public Mat SetTo(Scalar value, Mat mask)
        {
            Native.SetTo(value.ToCv(), mask.Native);
            return this;
        }

        public void Release() => Native.Release();

        public void Dispose() => Native.Dispose();

        /// <summary>The element at (row, col), one double per channel (Java's Mat.get).</summary>
        public double[] Get(int row, int col)
        {
            if (row < 0 || col < 0 || row >= Native.Rows || col >= Native.Cols)
                return null;
            var ptr = Native.Ptr(row, col);
            var cn = Native.Channels();
            var depth = Native.Depth();
            var result = new double[cn];
            for (var c = 0; c < cn; c++)
                result[c] = ReadValue(ptr, depth, c);
            return result;
        }

        /// <summary>Writes channel values from (row, col) onward, Java's Mat.put; returns the count written.</summary>
        public int Put(int row, int col, params double[] data)
        {
            // Java's Mat.put throws when data is null or when its length is not a multiple of the
            // channel count; this stub returns 0 for null or empty data and writes a trailing
            // partial element as far as it goes.
            if (data == null || data.Length == 0)
                return 0;
            var cn = Native.Channels();
            var depth = Native.Depth();
            int written = 0, r = row, c = col, rows = Native.Rows, cols = Native.Cols;
            while (written < data.Length && r < rows)
            {
                var ptr = Native.Ptr(r, c);
                for (var k = 0; k < cn && written < data.Length; k++, written++)
                    WriteValue(ptr, depth, k, data[written]);
                if (++c >= cols)
                {
                    c = 0;
                    r++;
                }
            }
            return written;
        }

        private static double ReadValue(IntPtr ptr, int depth, int index)
        {
            switch (depth)
            {
                case CvType.Cv8u: return Marshal.ReadByte(ptr, index);
                case CvType.Cv8s: return (sbyte)Marshal.ReadByte(ptr, index);
                case CvType.Cv16u: return (ushort)Marshal.ReadInt16(ptr, index * 2);
                case CvType.Cv16s: return Marshal.ReadInt16(ptr, index * 2);
                case CvType.Cv32s: return Marshal.ReadInt32(ptr, index * 4);
                case CvType.Cv32f: return BitConverter.Int32BitsToSingle(Marshal.ReadInt32(ptr, index * 4));
                default: return BitConverter.Int64BitsToDouble(Marshal.ReadInt64(ptr, index * 8));
            }
        }

        private static void WriteValue(IntPtr ptr, int depth, int index, double v)
        {
            switch (depth)
            {
                case CvType.Cv8u: Marshal.WriteByte(ptr, index, (byte)Math.Max(0, Math.Min(255, Math.Round(v)))); break;
                case CvType.Cv8s: Marshal.WriteByte(ptr, index, unchecked((byte)(sbyte)Math.Max(-128, Math.Min(127, Math.Round(v))))); break;
                case CvType.Cv16u: Marshal.WriteInt16(ptr, index * 2, unchecked((short)(ushort)Math.Max(0, Math.Min(65535, Math.Round(v))))); break;
                case CvType.Cv16s: Marshal.WriteInt16(ptr, index * 2, (short)Math.Max(-32768, Math.Min(32767, Math.Round(v)))); break;
                case CvType.Cv32s: Marshal.WriteInt32(ptr, index * 4, (int)Math.Max(int.MinValue, Math.Min(int.MaxValue, Math.Round(v)))); break;
                case CvType.Cv32f: Marshal.WriteInt32(ptr, index * 4, BitConverter.SingleToInt32Bits((float)v)); break;
                default: Marshal.WriteInt64(ptr, index * 8, BitConverter.DoubleToInt64Bits(v)); break;
            }
        }

        public override string ToString() =>
            "Mat [ " + Native.Rows + "*" + Native.Cols + "*" + ((Cv.MatType)Native.Type()).ToString() + " ]";
    }

    public class MatOfPoint : Mat
    {
        public MatOfPoint() { }

        public MatOfPoint(params Point[] a)
        {
            FromArray(a);
        }

        /// <summary>
        /// Java's MatOfPoint(Mat) shares m's data and accepts any layout that checkVector allows;
        /// this stub clones m, so later writes don't reach it, and it accepts only an N×1 CV_32SC2
        /// matrix.
        /// </summary>
        public MatOfPoint(Mat m) : base(m.Native.Clone())
        {
            if (!Empty() && ((int)Native.Type() != CvType.Cv32sc2 || Native.Cols != 1))
                throw new ArgumentException("Incompatible Mat: MatOfPoint needs an N×1 CV_32SC2 matrix");
        }

        internal MatOfPoint(Cv.Mat native) : base(native) { }

        public void FromArray(params Point[] a)
        {
            a = a ?? new Point[0];
            // Java's fromArray leaves the Mat as it was for a null or empty array; this stub
            // releases it, so an empty array empties the Mat.
            if (a.Length == 0)
            {
                Native.Release();
                return;
            }
            Native.Create(a.Length, 1, Cv.MatType.CV_32SC2);
            for (var i = 0; i < a.Length; i++)
                Native.Set(i, 0, new Cv.Vec2i((int)a[i].X, (int)a[i].Y));
        }

        public void FromList(IList<Point> lp) => FromArray(lp?.ToArray());

        public Point[] ToArray()
        {
            if (Empty())
                return new Point[0];
            var n = (int)Total();
            var result = new Point[n];
            var m = Native.IsContinuous() ? Native : Native.Clone();
            for (var i = 0; i < n; i++)
            {
                var v = m.Get<Cv.Vec2i>(i, 0);
                result[i] = new Point(v.Item0, v.Item1);
            }
            return result;
        }

        public IList<Point> ToList() => ToArray().ToList();
    }

    public class MatOfInt : Mat
    {
        public MatOfInt() { }

        public MatOfInt(params int[] a)
        {
            FromArray(a);
        }

        public void FromArray(params int[] a)
        {
            a = a ?? new int[0];
            // As in MatOfPoint.FromArray, and unlike Java, an empty array releases the Mat.
            if (a.Length == 0)
            {
                Native.Release();
                return;
            }
            Native.Create(a.Length, 1, Cv.MatType.CV_32SC1);
            for (var i = 0; i < a.Length; i++)
                Native.Set(i, 0, a[i]);
        }

        public int[] ToArray()
        {
            if (Empty())
                return new int[0];
            var m = Native.Reshape(1, (int)(Native.Total() * Native.Channels()));
            var result = new int[m.Rows];
            for (var i = 0; i < result.Length; i++)
                result[i] = m.Get<int>(i, 0);
            return result;
        }

        public IList<int> ToList() => ToArray().ToList();
    }

    public class MatOfFloat : Mat
    {
        public MatOfFloat() { }

        public MatOfFloat(params float[] a)
        {
            FromArray(a);
        }

        public void FromArray(params float[] a)
        {
            a = a ?? new float[0];
            // As in MatOfPoint.FromArray, and unlike Java, an empty array releases the Mat.
            if (a.Length == 0)
            {
                Native.Release();
                return;
            }
            Native.Create(a.Length, 1, Cv.MatType.CV_32FC1);
            for (var i = 0; i < a.Length; i++)
                Native.Set(i, 0, a[i]);
        }

        public float[] ToArray()
        {
            if (Empty())
                return new float[0];
            var m = Native.Reshape(1, (int)(Native.Total() * Native.Channels()));
            var result = new float[m.Rows];
            for (var i = 0; i < result.Length; i++)
                result[i] = m.Get<float>(i, 0);
            return result;
        }

        public IList<float> ToList() => ToArray().ToList();
    }

    /// <summary>org.opencv.core.Core: the array operations the app calls.</summary>
    public class Core
    {
        public const int BorderConstant = 0;
        public const int BorderReplicate = 1;
        public const int BorderReflect = 2;
        public const int BorderWrap = 3;
        public const int BorderReflect101 = 4;
        public const int BorderDefault = 4;
        public const int BorderIsolated = 16;

        public static string VERSION => Cv.Cv2.GetVersionString();

        public static void Absdiff(Mat src1, Mat src2, Mat dst) => Cv.Cv2.Absdiff(src1.Native, src2.Native, dst.Native);

        public static void AddWeighted(Mat src1, double alpha, Mat src2, double beta, double gamma, Mat dst) =>
            Cv.Cv2.AddWeighted(src1.Native, alpha, src2.Native, beta, gamma, dst.Native);

        public static void AddWeighted(Mat src1, double alpha, Mat src2, double beta, double gamma, Mat dst, int dtype) =>
            Cv.Cv2.AddWeighted(src1.Native, alpha, src2.Native, beta, gamma, dst.Native, dtype);

        public static void ExtractChannel(Mat src, Mat dst, int coi) => Cv.Cv2.ExtractChannel(src.Native, dst.Native, coi);

        public static void InRange(Mat src, Scalar lowerb, Scalar upperb, Mat dst) =>
            Cv.Cv2.InRange(src.Native, lowerb.ToCv(), upperb.ToCv(), dst.Native);

        public static Scalar Mean(Mat src) => Scalar.FromCv(Cv.Cv2.Mean(src.Native));

        public static Scalar Mean(Mat src, Mat mask) => Scalar.FromCv(Cv.Cv2.Mean(src.Native, mask.Native));

        public static void Merge(IList<Mat> mv, Mat dst) => Cv.Cv2.Merge(mv.Select(m => m.Native).ToArray(), dst.Native);

        public static void Split(Mat m, IList<Mat> mv)
        {
            var parts = Cv.Cv2.Split(m.Native);
            mv.Clear();
            foreach (var p in parts)
                mv.Add(new Mat(p));
        }

        public static Scalar SumElems(Mat src) => Scalar.FromCv(Cv.Cv2.Sum(src.Native));

        public static int CountNonZero(Mat src) => Cv.Cv2.CountNonZero(src.Native);
    }
}
