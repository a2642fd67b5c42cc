// Stand-in for OpenCV's Java binding, org.opencv.imgproc.Imgproc (Org.Opencv.Imgproc): the image-processing calls the
// app makes, handed on to OpenCvSharp4's Cv2 with Java's int constants (which equal OpenCV's enum values).
using System;
using System.Collections.Generic;
using System.Linq;
using Org.Opencv.Core;
using Cv = OpenCvSharp;

namespace Org.Opencv.Imgproc
{
    public class Imgproc
    {
        // color conversion codes (cv::ColorConversionCodes)
        public const int ColorBgr2bgra = 0, ColorRgb2rgba = 0, ColorBgra2bgr = 1, ColorRgba2rgb = 1;
        public const int ColorBgr2rgba = 2, ColorRgb2bgra = 2, ColorRgba2bgr = 3, ColorBgra2rgb = 3;
        public const int ColorBgr2rgb = 4, ColorRgb2bgr = 4, ColorBgra2rgba = 5, ColorRgba2bgra = 5;
        public const int ColorBgr2gray = 6, ColorRgb2gray = 7, ColorGray2bgr = 8, ColorGray2rgb = 8;
        public const int ColorGray2bgra = 9, ColorGray2rgba = 9, ColorBgra2gray = 10, ColorRgba2gray = 11;
        public const int ColorBgr2ycrcb = 36, ColorRgb2ycrcb = 37, ColorYcrcb2bgr = 38, ColorYcrcb2rgb = 39;
        public const int ColorBgr2hsv = 40, ColorRgb2hsv = 41, ColorHsv2bgr = 54, ColorHsv2rgb = 55;
        // thresholds
        public const int ThreshBinary = 0, ThreshBinaryInv = 1, ThreshTrunc = 2, ThreshTozero = 3, ThreshTozeroInv = 4;
        public const int ThreshOtsu = 8, ThreshTriangle = 16;
        // morphology shapes
        public const int MorphRect = 0, MorphCross = 1, MorphEllipse = 2;
        // contours
        public const int RetrExternal = 0, RetrList = 1, RetrCcomp = 2, RetrTree = 3;
        public const int ChainApproxNone = 1, ChainApproxSimple = 2, ChainApproxTc89L1 = 3, ChainApproxTc89Kcos = 4;
        // interpolation
        public const int InterNearest = 0, InterLinear = 1, InterCubic = 2, InterArea = 3, InterLanczos4 = 4;
        // lines
        public const int Filled = -1, Line4 = 4, Line8 = 8, LineAa = 16;

        public static void CvtColor(Mat src, Mat dst, int code) =>
            Cv.Cv2.CvtColor(src.Native, dst.Native, (Cv.ColorConversionCodes)code);

        public static void CvtColor(Mat src, Mat dst, int code, int dstCn) =>
            Cv.Cv2.CvtColor(src.Native, dst.Native, (Cv.ColorConversionCodes)code, dstCn);

        public static double Threshold(Mat src, Mat dst, double thresh, double maxval, int type) =>
            Cv.Cv2.Threshold(src.Native, dst.Native, thresh, maxval, (Cv.ThresholdTypes)type);

        public static void GaussianBlur(Mat src, Mat dst, Size ksize, double sigmaX) =>
            Cv.Cv2.GaussianBlur(src.Native, dst.Native, ksize.ToCv(), sigmaX);

        public static void GaussianBlur(Mat src, Mat dst, Size ksize, double sigmaX, double sigmaY) =>
            Cv.Cv2.GaussianBlur(src.Native, dst.Native, ksize.ToCv(), sigmaX, sigmaY);

        public static void GaussianBlur(Mat src, Mat dst, Size ksize, double sigmaX, double sigmaY, int borderType) =>
            Cv.Cv2.GaussianBlur(src.Native, dst.Native, ksize.ToCv(), sigmaX, sigmaY, (Cv.BorderTypes)borderType);

        public static void Resize(Mat src, Mat dst, Size dsize) =>
            Cv.Cv2.Resize(src.Native, dst.Native, dsize.ToCv());

        public static void Resize(Mat src, Mat dst, Size dsize, double fx, double fy) =>
            Cv.Cv2.Resize(src.Native, dst.Native, dsize.ToCv(), fx, fy);

        public static void Resize(Mat src, Mat dst, Size dsize, double fx, double fy, int interpolation) =>
            Cv.Cv2.Resize(src.Native, dst.Native, dsize.ToCv(), fx, fy, (Cv.InterpolationFlags)interpolation);

        public static void Canny(Mat image, Mat edges, double threshold1, double threshold2) =>
            Cv.Cv2.Canny(image.Native, edges.Native, threshold1, threshold2);

        public static void Canny(Mat image, Mat edges, double threshold1, double threshold2, int apertureSize, bool l2Gradient) =>
            Cv.Cv2.Canny(image.Native, edges.Native, threshold1, threshold2, apertureSize, l2Gradient);

        public static void EqualizeHist(Mat src, Mat dst) => Cv.Cv2.EqualizeHist(src.Native, dst.Native);

        public static Mat GetStructuringElement(int shape, Size ksize) =>
            new Mat(Cv.Cv2.GetStructuringElement((Cv.MorphShapes)shape, ksize.ToCv()));

        public static Mat GetStructuringElement(int shape, Size ksize, Point anchor) =>
            new Mat(Cv.Cv2.GetStructuringElement((Cv.MorphShapes)shape, ksize.ToCv(), anchor.ToCv()));

        public static void Dilate(Mat src, Mat dst, Mat kernel) =>
            Cv.Cv2.Dilate(src.Native, dst.Native, Kernel(kernel));

        public static void Dilate(Mat src, Mat dst, Mat kernel, Point anchor, int iterations) =>
            Cv.Cv2.Dilate(src.Native, dst.Native, Kernel(kernel), anchor.ToCv(), iterations);

        public static void Dilate(Mat src, Mat dst, Mat kernel, Point anchor, int iterations, int borderType, Scalar borderValue) =>
            Cv.Cv2.Dilate(src.Native, dst.Native, Kernel(kernel), anchor.ToCv(), iterations, (Cv.BorderTypes)borderType, borderValue.ToCv());

        public static void Erode(Mat src, Mat dst, Mat kernel) =>
            Cv.Cv2.Erode(src.Native, dst.Native, Kernel(kernel));

        // An empty kernel means OpenCV's default 3×3 rectangle, as in Java.
        private static Cv.Mat Kernel(Mat kernel) => kernel == null || kernel.Empty() ? null : kernel.Native;

        public static void Rectangle(Mat img, Point pt1, Point pt2, Scalar color) =>
            Cv.Cv2.Rectangle(img.Native, pt1.ToCv(), pt2.ToCv(), color.ToCv());

        public static void Rectangle(Mat img, Point pt1, Point pt2, Scalar color, int thickness) =>
            Cv.Cv2.Rectangle(img.Native, pt1.ToCv(), pt2.ToCv(), color.ToCv(), thickness);

        public static void Rectangle(Mat img, Point pt1, Point pt2, Scalar color, int thickness, int lineType, int shift) =>
            Cv.Cv2.Rectangle(img.Native, pt1.ToCv(), pt2.ToCv(), color.ToCv(), thickness, (Cv.LineTypes)lineType, shift);

        /// <summary>Java's findContours: the list is cleared and filled with one MatOfPoint per contour.</summary>
        public static void FindContours(Mat image, IList<MatOfPoint> contours, Mat hierarchy, int mode, int method) =>
            FindContours(image, contours, hierarchy, mode, method, new Point(0, 0));

        public static void FindContours(Mat image, IList<MatOfPoint> contours, Mat hierarchy, int mode, int method, Point offset)
        {
            Cv.Cv2.FindContours(image.Native, out Cv.Mat[] found, hierarchy.Native,
                (Cv.RetrievalModes)mode, (Cv.ContourApproximationModes)method, offset.ToCv());
            contours.Clear();
            foreach (var c in found)
                contours.Add(new MatOfPoint(c));
        }

        public static Rect BoundingRect(Mat points) => Rect.FromCv(Cv.Cv2.BoundingRect(points.Native));

        public static double ContourArea(Mat contour) => Cv.Cv2.ContourArea(contour.Native);

        /// <summary>Java's convexHull(MatOfPoint, MatOfInt): the hull as indexes into the points.</summary>
        public static void ConvexHull(MatOfPoint points, MatOfInt hull) => ConvexHull(points, hull, false);

        public static void ConvexHull(MatOfPoint points, MatOfInt hull, bool clockwise) =>
            hull.FromArray(Cv.Cv2.ConvexHullIndices(points.ToArray().Select(p => new Cv.Point((int)p.X, (int)p.Y)), clockwise));

        public static void CalcHist(IList<Mat> images, MatOfInt channels, Mat mask, Mat hist, MatOfInt histSize, MatOfFloat ranges) =>
            CalcHist(images, channels, mask, hist, histSize, ranges, false);

        public static void CalcHist(IList<Mat> images, MatOfInt channels, Mat mask, Mat hist, MatOfInt histSize, MatOfFloat ranges, bool accumulate)
        {
            var ch = channels.ToArray();
            var sizes = histSize.ToArray();
            var flat = ranges.ToArray();
            var r = new float[ch.Length][];
            // When ranges holds fewer than two values per channel, each channel without its own
            // pair reuses the first pair in this stub, whereas OpenCV's calcHist asserts that the
            // ranges list is exactly twice the channel count.
            for (var i = 0; i < ch.Length; i++)
                r[i] = flat.Length >= 2 * (i + 1) ? new[] { flat[2 * i], flat[2 * i + 1] } : new[] { flat[0], flat[1] };
            Cv.Cv2.CalcHist(images.Select(m => m.Native).ToArray(), ch,
                mask == null || mask.Empty() ? null : mask.Native, hist.Native, ch.Length, sizes, r, true, accumulate);
        }

        public static int ConnectedComponentsWithStats(Mat image, Mat labels, Mat stats, Mat centroids) =>
            Cv.Cv2.ConnectedComponentsWithStats(image.Native, labels.Native, stats.Native, centroids.Native);

        public static int ConnectedComponentsWithStats(Mat image, Mat labels, Mat stats, Mat centroids, int connectivity, int ltype) =>
            Cv.Cv2.ConnectedComponentsWithStats(image.Native, labels.Native, stats.Native, centroids.Native,
                (Cv.PixelConnectivity)connectivity, (Cv.MatType)ltype);
    }
}
