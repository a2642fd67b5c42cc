/*
 * Drives a photo-capture sequence for one image component. StartImageCaptureFlow stores a new
 * instance in the static Current and presents the capture page. ImageCaptured saves the shot as a
 * temporary image, records its fraud and recognition status on the component, and presents the
 * edit page. ImageEdited saves the photo under the current index and moves to the next one. The
 * loop repeats only when the whole set is requested (a CurrentPhoto of -1) and the index stays
 * below MaxPictures; otherwise, and after a cancel, every presented page is dismissed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using GalaSoft.MvvmLight.Ioc;
using PrideFen.Core.Forms.FormInputs.FormComponents;
using PrideFen.Core.Services.Interfaces;
using PrideFen.Core.Models.EForms.FieldGroups.Fields;
using PrideFen.Core.Managers;
using PrideFen.Core.ViewModels;
using PrideFen.Core.Services;
using Plugin.DeviceInfo;
using Plugin.DeviceInfo.Abstractions;

namespace PrideFen.Core.Controllers
{
    public class ImageCaptureController
    {
        public static ImageCaptureController Current;

        public int CurrentPictureIndex { get; private set; }
        public int RequiredPictures { get; set; }
        public int MaxPictures { get; set; }

        public string TmpImage { get; set; }

        public int CurrentAttemptTimeout { get; set; }
        public int CurrentWhistleCounter { get; set; }

        /// <summary>
        /// True once the index passes the minimum count: with RequiredPictures 2 it turns true at
        /// index 3, which is reached after three photos have been taken and advanced.
        /// </summary>
        public bool CanStopCaptureFlow => CurrentPictureIndex > RequiredPictures;
        
        public bool AllPhotos { get; private set; }

        public ImageComponent ImageComponent { get; set; }

        public ImageCaptureController(ImageComponent imageComponent)
        {
            ImageComponent = imageComponent;

            // start index from 0 if all photos are required
            AllPhotos = imageComponent.CurrentPhoto == -1;
            // A CurrentPhoto of -1 means the whole set, so the index starts at 0 and is written
            // back, and the component no longer holds -1; any other value retakes only that one
            // slot.
            CurrentPictureIndex = AllPhotos ? 0 : imageComponent.CurrentPhoto;
            imageComponent.CurrentPhoto = CurrentPictureIndex;
            RequiredPictures = imageComponent.MinNumberPhotos;
            MaxPictures = imageComponent.MaxNumberPhotos;
        }

        public static void StartImageCaptureFlow(ImageComponent imageComponent)
        {
            // Replaces any earlier instance held in Current before the capture page is presented.
            Current = new ImageCaptureController(imageComponent);
            Current.CaptureImage();
        }

        public async Task ImageCaptured(Image image)
        {
            try
            {
                var imageService = SimpleIoc.Default.GetInstance<IImageService>();

                // Check if the max height and width have been set
                if (ImageComponent.Configuration != null && 
                    ImageComponent.Configuration.MaxWidthResolution != 0 &&
                    ImageComponent.Configuration.MaxHeightResolution != 0)
                {
                    var maxWidth = ImageComponent.Configuration.MaxWidthResolution;
                    var maxHeight = ImageComponent.Configuration.MaxHeightResolution;                    
                }

                // saves the image as temporary for display on the carrousel
                await EFormStorageManager.SaveTmpImage(image.image);
            }
            catch (Exception ex)
            {
                System.Collections.Generic.Dictionary<String, String>
                    extraData = new System.Collections.Generic.Dictionary<String, String>();
                extraData.Add("Image Captured", image.Name);
                extraData.Add("Image Size", image.image.Length.ToString());
                extraData.Add("image MimeType", image.MimeType);
                Xamarin.Insights.Report(ex, extraData);
            }

            // The flag is stored under the component's CurrentPhoto, and a bad status from the
            // capture both marks that slot as fraud and fails recognition.
            ImageComponent.SetFraud(ImageComponent.CurrentPhoto, !image.GoodStatus);
            ImageComponent.ImageRecognitionPassed = image.GoodStatus ? true : false;
            ImageComponent.CardBoundBox = image.cardBoundBox;

            // With both local checks off, the status just set is overridden, so the slot is never
            // flagged here.
            if (!ImageComponent.CheckFraudImageCapture && !ImageComponent.CheckFaceDetectionCapture) // do not call local Fraud Validation, we rely fully on backEnd
            {
                ImageComponent.SetFraud(ImageComponent.CurrentPhoto, false);
                ImageComponent.ImageRecognitionPassed = true;
            }

            EditImage();
        }

        public async Task ImageEdited(Image image)
        {
            // Saves under CurrentPictureIndex before advancing; AllPhotos tells SavePhotos whether
            // this shot belongs to a full set.
            await ImageComponent.SavePhotos(image, CurrentPictureIndex, AllPhotos);
            CaptureNextImageFlow();
        }

        public string ImagePathForEdition()
        {
            return EFormStorageManager.GetTmpImagePath();
        }

        private void CaptureImage()
        {
            if (CrossDeviceInfo.Current.Platform == Platform.iOS)
            {
                ServiceManager.NavigationService.DismissAll(true);
            }
            // Presents only when the capture page is not already current, so a repeat round reuses
            // it instead of stacking another one.
            if (ServiceManager.NavigationService.CurrentPageKey != "ImageCaptureId")
            {
                ServiceManager.NavigationService.Present("ImageCaptureId", ImageComponent);
            }
        }

        private void EditImage()
        {
            if (ServiceManager.NavigationService.CurrentPageKey != "EditImage")
            {
                ServiceManager.NavigationService.Present("EditImage", ImageComponent, true);
            }
        }

        public void CaptureNextImageFlow()
        {
            CurrentPictureIndex += 1;

            // Example with MaxPictures 3 and the whole set requested: the index goes to 1 and then
            // 2 and capture repeats, then 3 ends the flow. A single retake always ends after one
            // photo.
            if (AllPhotos && CurrentPictureIndex < MaxPictures)
            {
                CaptureImage();
            }
            else
            {
                ImageCaptureEndedFlow();
            }
        }

        public void ImageDelete()
        {
            ImageCaptureCanceled();
        }

        public void ImageCaptureCanceled()
        {
            var index = ImageComponent.CurrentPhoto;

            // A delete happens only when the index is above 0 and inside ImagesIds; otherwise
            // nothing is removed here.
            if (index > 0 && index < ImageComponent.ImagesIds.Count)
            {
                var id = ImageComponent.ImagesIds[index];
                ImageComponent.DeletePhoto(id);
            }

            // Now to verify if the deleted picture was a faulty one
            if (ImageComponent.FraudImages.Count > ImageComponent.ImagesIds.Count)
            {
                ImageComponent.FraudImages.RemoveAt(ImageComponent.FraudImages.Count - 1);

                //We need to check if we need to update the status for the other 
                //pictures
                if (ImageComponent.FraudImages.All(b => !b))
                {
                    ImageComponent.ImageRecognitionPassed = true;
                    ImageComponent.ImageRecognitionFailedNum = 0;
                    ImageComponent.ImageRecognitionFailedType = null;
                }
            }

            ImageCaptureEndedFlow();
        }

        public void ImageCaptureEndedFlow()
        {
            // There is no more pictures to be taken
            ServiceManager.NavigationService.DismissAll(true);
        }
    }
}
