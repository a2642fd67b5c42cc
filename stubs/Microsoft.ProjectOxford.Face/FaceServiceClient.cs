// Stand-in for the Microsoft.ProjectOxford.Face package (not served here): face detection done on
// the device by OpenCV's frontal-face Haar cascade (Debian package opencv-data); the subscription
// key and service url are kept but not used.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.ProjectOxford.Face.Contract;
using OpenCvSharp;

namespace Microsoft.ProjectOxford.Face
{
    public class FaceServiceClient
    {
        private const string CascadePath = "/usr/share/opencv4/haarcascades/haarcascade_frontalface_default.xml";

        private readonly string subscriptionKey;
        private readonly string apiRoot;

        public FaceServiceClient(string subscriptionKey, string apiRoot)
        {
            this.subscriptionKey = subscriptionKey;
            this.apiRoot = apiRoot;
        }

        public static FaceServiceClient CreateInstance(string subscriptionKey, string apiRoot)
        {
            return new FaceServiceClient(subscriptionKey, apiRoot);
        }

        /// <summary>
        /// One Face per frontal face found in the image; landmarks and attributes are not computed.
        /// Throws InvalidDataException when the stream is no image OpenCV can decode.
        /// </summary>
        public Task<Contract.Face[]> DetectAsync(Stream imageStream, bool returnFaceId = true, bool returnFaceLandmarks = false, IEnumerable<FaceAttributeType> returnFaceAttributes = null)
        {
            MemoryStream copy = new MemoryStream();
            imageStream.CopyTo(copy);
            byte[] bytes = copy.ToArray();
            return Task.Run(() => Detect(bytes, returnFaceId));
        }

        private static Contract.Face[] Detect(byte[] bytes, bool returnFaceId)
        {
            if (!File.Exists(CascadePath))
            {
                throw new FileNotFoundException("Face cascade not found (install opencv-data)", CascadePath);
            }
            using (Mat image = Cv2.ImDecode(bytes, ImreadModes.Grayscale))
            {
                if (image.Empty())
                {
                    throw new InvalidDataException("The image could not be decoded.");
                }
                using (Mat equalized = new Mat())
                using (CascadeClassifier cascade = new CascadeClassifier(CascadePath))
                {
                    Cv2.EqualizeHist(image, equalized);
                    int minSide = Math.Max(24, Math.Min(image.Width, image.Height) / 20);
                    Rect[] found = cascade.DetectMultiScale(equalized, 1.1, 5, HaarDetectionTypes.ScaleImage, new Size(minSide, minSide));
                    return found.Select(r => new Contract.Face
                    {
                        FaceId = returnFaceId ? Guid.NewGuid() : Guid.Empty,
                        FaceRectangle = new FaceRectangle { Left = r.X, Top = r.Y, Width = r.Width, Height = r.Height }
                    }).ToArray();
                }
            }
        }
    }
}
