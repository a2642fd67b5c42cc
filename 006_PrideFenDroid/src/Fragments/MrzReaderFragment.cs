/*
 * Reads a passport-style machine-readable zone from live camera frames. Each frame gets a fixed
 * capture rectangle drawn on it. When no read is running, the frame's rectangle is cropped, copied
 * and given to a background task. The task sharpens the crop, runs Tesseract limited to uppercase
 * letters, digits and '<', and matches the text against MrzFormat. On a match, the parsed result
 * goes to MrzReaderComponent on the UI thread and the screen is closed. IsReading lets a new OCR
 * start only after the previous one has finished. OnCreateView first makes sure the trained-data
 * file exists before initialising Tesseract.
 */
using System;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Org.Opencv.Android;
using Org.Opencv.Core;
using Org.Opencv.Imgproc;
using PrideFen.Core.Helpers.MrzReader;
using PrideFen.Core.Forms.FormInputs.FormComponents;
using PrideFen.Core.ViewModels;
using PrideFen.Droid.Services;
using static PrideFen.Core.Helpers.MrzReader.MrzFormat;
using File = Java.IO.File;
using Java.IO;
using Path = System.IO.Path;
using Java.Lang;
using Com.Googlecode.Tesseract.Android;
using Rect = Org.Opencv.Core.Rect;
using Point = Org.Opencv.Core.Point;
using Size = Org.Opencv.Core.Size;
using System.Threading.Tasks;
namespace PrideFen.Droid.Fragments
{
    public class MrzReaderFragment : XFragment, IParameter, CameraBridgeViewBase.ICvCameraViewListener2
    {
        private string Datapath = "";


        private const string STORE_TEXT = "config.txt";
        private readonly string trainedDataToUse = "tessdata/eng.traineddata";

        public static Mat Mrz;

        /// <summary>
        /// Set on the camera thread when a read starts, and cleared by ReadTask on every return
        /// path, including exceptions.
        /// </summary>
        private bool IsReading;

        /// <summary>
        /// Corners of the capture rectangle. They are computed in OnCameraViewStarted and read for
        /// every frame.
        /// </summary>
        private static int x1;
        private static int y1;
        private static int x2;
        private static int y2;

        private Mat MGray;
        private Mat MIntermediateMat;
        private CameraControlView MOpenCvCameraView;
        private Mat MRgba;
        private TessBaseAPI MTess;
        private Android.Widget.TextView MTextView;
        private string OcrRresult;
        

       
        private long StartTime;

        public MrzReaderFragment()
        {
            StartTime = Java.Lang.JavaSystem.CurrentTimeMillis();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.MrzReaderView, container, false);
            MOpenCvCameraView = (CameraControlView) view.FindViewById(Resource.Id.camera_control_view);
            MTextView = (Android.Widget.TextView) view.FindViewById(Resource.Id.feedBack);
            MrzFactory = new MrzFormatFactory();

            // Tapping the preview asks for an autofocus pass, and any error from it is ignored.
            MOpenCvCameraView.Click += (sender, args) =>
            {
                try
                {
                    MOpenCvCameraView.SetFocusMode(0);
                }
                catch (System.Exception)
                {
                }

			};

			MOpenCvCameraView.SetCameraIndex(CameraBridgeViewBase.CameraIdAny);
            MOpenCvCameraView.Visibility = ViewStates.Visible;
            MOpenCvCameraView.SetCvCameraViewListener2(this);

            Mrz = null;
            IsReading = false;

            OcrRresult = "EMPTY";

            //The following is to prepare tesseractOCR file

            Datapath = Activity.FilesDir + "/tesseract/";

            // CheckFile creates the tessdata folder and copies the English data from assets if it
            // is missing, which Init needs.
            var file = new File(Datapath + "tessdata/");
            CheckFile(file);
    
            var lang = "eng";
            MTess = new TessBaseAPI();
            // Init is given the parent of the tessdata folder, not the folder itself.
            MTess.Init(Datapath, lang);
            MTess.SetVariable(TessBaseAPI.VarCharWhitelist, "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789<");
            return view;
        }

        #region Properties

		public MrzFormatFactory MrzFactory { get; set; }

		internal override XViewModel __viewModel__ { get; }

		private object _parameter;
        /// <summary>
        /// Only a non-null value updates MrzReaderComponent. A value that is not a
        /// MrzReaderComponent sets it to null through the as cast.
        /// </summary>
        public object Parameter
        {
            get => _parameter;
            set
            {
                _parameter = value;
                if (_parameter != null)
                {
                    MrzReaderComponent = _parameter as MrzReaderComponent;
                }
            }
        }

		#endregion Properties

		private MrzReaderComponent MrzReaderComponent;




		public override void OnResume()
        {
            base.OnResume();
            // EnableView starts the camera and the frame callbacks, and OnPause stops them with
            // DisableView.
            MOpenCvCameraView.EnableView();
        }

        public override void OnPause()
        {
            base.OnPause();
            MOpenCvCameraView?.DisableView();
        }

        void CameraBridgeViewBase.ICvCameraViewListener2.OnCameraViewStarted(int pWidth, int pHeight)
        {
            DisplayMetrics displaymetrics = new DisplayMetrics();
            Activity.WindowManager.DefaultDisplay.GetMetrics(displaymetrics);
            MOpenCvCameraView.SetMaxFrameSize(displaymetrics.WidthPixels, displaymetrics.HeightPixels);

            MOpenCvCameraView.SetFocusMode(0);

            double paddingPercentage = 0.15;
            if(pWidth < 810)
            {
                paddingPercentage = 0.075;
            }
            

            // Example at 1280x720: padding is 0.15 of the width, so 192. ytop is round(50.4), so
            // 50. fixHeight is 0.7*1280/5 = 179.2. That gives x1=192, x2=1088, y2=670 and y1=490.
            // At 800x480 the padding is 0.075, so 60, which gives x1=60, x2=740, y2=446 and
            // y1=310. The box's height is always one fifth of its width.
            var paddingAux = (int) System.Math.Round(pWidth * paddingPercentage);
			var ytop = (int) System.Math.Round(pHeight * 0.07);
            double divideHeight = 5.0;
            double fixHeight = (1 - (paddingPercentage * 2)) * (double) pWidth / divideHeight;

            x1 = paddingAux;
            x2 = pWidth - paddingAux;
            y2 = pHeight - ytop;
            y1 = (int) (y2 - fixHeight);

            // These buffers are released in OnCameraViewStopped.
            MRgba = new Mat(pHeight, pWidth, CvType.Cv8uc4);
            MIntermediateMat = new Mat(pHeight, pWidth, CvType.Cv8uc4);
            MGray = new Mat(pHeight, pWidth, CvType.Cv8uc1);
        }

        void CameraBridgeViewBase.ICvCameraViewListener2.OnCameraViewStopped()
        {
            MRgba.Release();
            MGray.Release();
            MIntermediateMat.Release();
        }

        public Mat OnCameraFrame(CameraBridgeViewBase.ICvCameraViewFrame pInputFrame)
        {
            Mat aux = pInputFrame.Rgba();

            //Get Mrz;
            var rect = new Rect(new Point(x1, y1), new Point(x2, y2));
            if (!IsReading)
            {
                IsReading = true;
                // new Mat(aux, rect) shares pixels with the frame, so Clone gives the background
                // task its own copy. It is taken before the rectangle is drawn, so the border
                // stays out of the OCR image.
                var crop = new Mat(aux, rect).Clone();
                System.Threading.Tasks.Task.Run(() => ReadTask(crop));
            }
            // The rectangle is drawn onto the returned frame with thickness 5, so the user sees
            // where to place the zone.
            Imgproc.Rectangle(aux, new Point(x1, y1), new Point(x2, y2), new Scalar(0, 191, 255, 0), 5);
            return aux;
        }

        


        /// <summary>
        /// The crop goes through PrepToRead3 and is turned into an ARGB_8888 bitmap of the same
        /// size for Tesseract. The recognised text is then matched as an MRZ. IsReading is cleared
        /// before every return so that the next frame can start a read.
        /// </summary>
        async Task<string> ReadTask(Mat pMat)
        {
            try
            {
                if (pMat.Cols() != 0 && pMat.Cols() != 0)
                {
                    
                    pMat = PrepToRead3(pMat);

                    Bitmap bmp = Bitmap.CreateBitmap(pMat.Cols(), pMat.Rows(), Bitmap.Config.Argb8888);
                    Utils.MatToBitmap(pMat, bmp);
                    MTess.SetImage(bmp);
                    OcrRresult = MTess.UTF8Text;
                    TryProcessMrz(OcrRresult);
                    IsReading = false;
                    return OcrRresult;
                }
                IsReading = false;
                return null;
            }
            catch (System.Exception)
            {
                IsReading = false;
                return null;
            }

        }


        /// <summary>
        /// Empty or whitespace-only OCR output is skipped.
        /// </summary>
        private void TryProcessMrz(string pStrEditText)
        {
            if (string.IsNullOrWhiteSpace(pStrEditText))
            {
                return;
            }

            if (!string.IsNullOrWhiteSpace(pStrEditText))
            {
                GetMrz(pStrEditText);
            }
        }

        public void GetMrz(string pOcrResult)
        {
            try
            {
                // GetFormat picks a format from the raw text. The factory then builds a reader by
                // the format's name, and that reader extracts the fields.
                var format = MrzFormat.GetFormat(pOcrResult);

                if (format != null)
                {
                    var mrz = MrzFactory.GetFormat(format.name);
                    mrz.extract(pOcrResult);
                    // Handling runs on the UI thread, after which OnBackPressed leaves the reader
                    // screen. A MrzException is swallowed, so the next frame simply tries again.
                    Activity.RunOnUiThread(() =>
                    {
                        MrzReaderComponent.HandleMrz(mrz);
                        Activity.OnBackPressed();
                    });
               }
            }
            catch (MrzException)
            {

            }

            return;
        }


        public void OnBackPressed()
        {
            Activity.OnBackPressed();
        }

		#region Prepare Image
		/// <summary>
		/// Converts the image to grey in place using BGR order, then dilates it into a new Mat.
		/// With x=1 the element is a 3x3 ellipse anchored at its centre.
		/// </summary>
		public Mat PrepToRead(Mat pImageMrzAux)
		{
			var matAux = new Mat();
			Imgproc.CvtColor(pImageMrzAux, pImageMrzAux, Imgproc.ColorBgr2gray);
			var x = 1;

			Imgproc.Dilate(pImageMrzAux, matAux, Imgproc.GetStructuringElement(Imgproc.MorphEllipse,
				new Size(2 * x + 1, 2 * x + 1),
				new Point(x, x)));

			return matAux;
		}

        public Mat PrepToRead2(Mat pImageMrzAux)
        {

            Imgproc.CvtColor(pImageMrzAux, pImageMrzAux, Imgproc.ColorBgr2gray);
			// Inverse threshold at 50: pixels above 50 become 0 and the rest become 255, so dark
			// text turns white on black.
			Imgproc.Threshold(pImageMrzAux, pImageMrzAux, 50, 255, Imgproc.ThreshBinaryInv);


			return pImageMrzAux;
        }

		/// <summary>
		/// The input is modified and returned. It is converted from RGBA to grey, then doubled in
		/// size (for example, a 896x179 crop becomes 1792x358). Finally it is sharpened as 3*image
		/// - 2*Gaussian blur (sigma 5), with results clamped to 0–255.
		/// </summary>
		public Mat PrepToRead3(Mat pMat)
		{
			Mat imageOcr = new Mat();
			Imgproc.CvtColor(pMat, pMat, Imgproc.ColorRgba2gray);
			Imgproc.Resize(pMat, pMat, new Size(pMat.Width() * 2, pMat.Height() * 2));
			Imgproc.GaussianBlur(pMat, imageOcr, new Size(0, 0), 5);
			Org.Opencv.Core.Core.AddWeighted(pMat, 3, imageOcr, -2, 0, pMat);
			return pMat;
		}
		#endregion Prepare Image

		public static void SaveImageToDisk(Bitmap pBmp, string pFilename)
        {
            try
            {
                // The PNG goes to the public Downloads folder. An existing file is deleted first
                // because FileMode.CreateNew fails if the path exists. Any error is ignored.
                string path = Path.Combine(Android.OS.Environment.
                    GetExternalStoragePublicDirectory(Android.OS
                    .Environment.DirectoryDownloads).AbsolutePath, pFilename);
                if (System.IO.File.Exists(path))
                {
                    System.IO.File.Delete(path);
                }
                using (System.IO.FileStream stream = new System.IO.FileStream(path, System.IO.FileMode.CreateNew))
                {
                    pBmp.Compress(Bitmap.CompressFormat.Png, 95, stream);
                   
                }

            }
            catch (System.Exception)
            {


            }
        }

        public void WriteTime(string pText, long pTime)
        {
        }

        public void ReadTime()
        {
            try
            {
                BufferedReader reader = new BufferedReader(new InputStreamReader(Activity.OpenFileInput("file.txt")));
                string line;
                StringBuffer buffer = new StringBuffer();
                while ((line = reader.ReadLine()) != null)
                {
                    buffer.Append(line + "\n ");
                }

            }
            catch (IOException e)
            {
                e.PrintStackTrace();
            }

        }

        #region Tess Two
        // copy language from assets folder to tessdata folder
        private void CopyFile()
        {
            try
            {
                // Datapath already ends with '/', so the joined path contains a doubled slash,
                // which file APIs treat as a single separator.
                string filepath = Datapath + "/" + trainedDataToUse;
                using (var asset = Activity.Assets.Open(trainedDataToUse))
                {
                    OutputStream fos = new FileOutputStream(filepath);
                    // Transfer bytes from the input file to the output file
                    byte[] buffer = new byte[1024];
                    int length;
                    // Copies the asset in 1024-byte chunks until Read returns 0.
                    while ((length = asset.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        fos.Write(buffer, 0, length);
                    }

                    // Close the streams
                    fos.Flush();
                    fos.Close();
                }

            }
            catch (FileNotFoundException e)
            {
                e.PrintStackTrace();
            }
            catch (IOException e)
            {
                e.PrintStackTrace();
            }
        }

        /// <summary>
        /// A new folder triggers a copy. The second check copies again whenever the data file is
        /// missing, for example if the folder existed but the file did not.
        /// </summary>
        private void CheckFile(File pDir)
        {
            // when the folder is created, copy the file from assets
            if (!pDir.Exists())
            {
                if (pDir.Mkdirs())
                    CopyFile();
            }

            // check whether the file exists in the destination folder
            if (pDir.Exists())
            {
                var datafilepath = Datapath + "/" + trainedDataToUse;
                File datafile = new File(datafilepath);
                if (!datafile.Exists()) CopyFile();
            }
        } 
        #endregion
    }
}
