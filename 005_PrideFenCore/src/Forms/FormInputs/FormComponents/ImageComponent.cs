/*
 * Tracks the photos saved for one form field. Each saved image is re-encoded, scaled and
 * compressed through the image service, then written to EFormStorageManager under a generated
 * name, and that name is added to ImagesIds. FraudImages runs parallel to ImagesIds by position,
 * holding one flag per photo. Saving a new photo or deleting one updates ImageRecognitionPassed
 * from those flags. Any change to ImagesIds raises ValueChangedEvent with the whole collection,
 * and ShowGallery hands this component to navigation.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Newtonsoft.Json;
using PrideFen.Core.Managers;
using PrideFen.Core.Models.EForms.FieldGroups.Fields;
using PrideFen.Core.Models.Inputs.Configurations;
using PrideFen.Core.Services;
using PrideFen.Core.Services.Interfaces;

namespace PrideFen.Core.Forms.FormInputs.FormComponents
{

    public class ImageComponent
    {

        /// <summary>
        /// Handlers receive the component's own ImagesIds instance, not a copy.
        /// </summary>
        public delegate void ValueChanged(ObservableCollection<string> ImagesIds);

        public event ValueChanged ValueChangedEvent;
        /// <summary>
        /// These recognition fields are left out of JSON serialization. They return to passed, 0
        /// and null whenever no stored photo is flagged.
        /// </summary>
        [JsonIgnore]
        public bool? ImageRecognitionPassed;
        [JsonIgnore]
        public string ImageRecognitionFailedType;
        [JsonIgnore]
        public int ImageRecognitionFailedNum;
        [JsonIgnore]
        public int[] CardBoundBox;
        /// <summary>
        /// GetImageName upper-cases this value into every generated image name.
        /// </summary>
        public FieldSource FieldSource;

        /// <summary>
        /// Returns the internal list itself, so callers can change it. It is a public property
        /// without JsonIgnore, so Newtonsoft serializes it.
        /// </summary>
        public List<bool> FraudImages
        {
            get
            {
                return imagesFraud;
            }
        }
        [JsonIgnore]
        public bool CheckFraudImageCapture;
        [JsonIgnore]
        public bool CheckFaceDetectionCapture;
        private List<bool> imagesFraud = new List<bool>();

        /// <summary>
        /// This instance never changes, so the CollectionChanged handler attached in the
        /// constructor stays in effect for the component's whole life.
        /// </summary>
        private readonly ObservableCollection<string> imagesIds = new ObservableCollection<string>();

        public ObservableCollection<string> ImagesIds
        {
            get { return imagesIds; }
        }

        public string Title { get; set; }

        public ImageCaptureConfiguration Configuration { get; set; }

        public int MinNumberPhotos { get; set; }

        public int MaxNumberPhotos { get; set; }

        public List<PrideFen.Core.Models.EForms.FieldGroups.Fields.Image> Images { get; set; }

        public string WarningMessage { get; set; }

        public int TemplateID;

        /// <summary>
        /// Builds from a field template, which supplies the title, external-app configuration,
        /// photo limits, template id, source and warning.
        /// </summary>
        public ImageComponent(FieldTemplate fieldTemplate, List<PrideFen.Core.Models.EForms.FieldGroups.Fields.Image> images, bool checkFraudImageCapture = false, bool checkFaceDetectionCapture = false) : this(fieldTemplate.Title, fieldTemplate.ExternalApp.Configuration,
                fieldTemplate.MinNumber, fieldTemplate.MaxNumber, fieldTemplate.TemplateFieldID, fieldTemplate.FieldSource, images, fieldTemplate.WarningMessage, checkFraudImageCapture, checkFaceDetectionCapture)
        {

        }

        public int CurrentPhoto { get; set; }

        /// <summary>
        /// Builds from a shortcut, which supplies only the title and configuration of its external
        /// app; the caller supplies everything else.
        /// </summary>
        public ImageComponent(Shortcut shortcut, FieldSource sourceType, List<PrideFen.Core.Models.EForms.FieldGroups.Fields.Image> images, int min, int max, int templateID, string warningMessage, bool checkFraudImageCapture = false, bool checkFaceDetectionCapture = false) : this(shortcut.ExternalApp.Title,
                    shortcut.ExternalApp.Configuration, min, max, templateID, sourceType, images, warningMessage, checkFraudImageCapture, checkFaceDetectionCapture)
        {

        }

        /// <summary>
        /// Both public constructors call this one. A configuration that is not an
        /// ImageCaptureConfiguration leaves Configuration null, and SavePhotos then skips scaling
        /// and uses compression 80. The image service is captured once here, so later changes to
        /// ServiceManager.ImageService do not reach this component.
        /// </summary>
        private ImageComponent(string title, PrideFen.Core.Models.EForms.FieldGroups.Configurations.Configuration configuration, int minNumberPhotos, int maxNumberPhotos, int templateID, PrideFen.Core.Models.EForms.FieldGroups.Fields.FieldSource fieldSource, List<PrideFen.Core.Models.EForms.FieldGroups.Fields.Image> images, string warningMessage, bool checkFraudImageCapture = false, bool checkFaceDetectionCapture = false)
        {

            this.Title = title ?? "";
            this.Configuration = configuration as ImageCaptureConfiguration;
            this.MinNumberPhotos = minNumberPhotos;
            this.MaxNumberPhotos = maxNumberPhotos;
            this.TemplateID = templateID;
            this.FieldSource = fieldSource;
            this.Images = images;
            // Every add, remove or clear on ImagesIds raises ValueChangedEvent; ?. skips the call
            // when no handler is attached.
            imagesIds.CollectionChanged += (sender, e) =>
            {
                ValueChangedEvent?.Invoke(imagesIds);
            };
            this.WarningMessage = warningMessage;
            this.CheckFraudImageCapture = checkFraudImageCapture;
            this.CheckFaceDetectionCapture = checkFaceDetectionCapture;
            this._imageService = ServiceManager.ImageService;
        }

        private readonly IImageService _imageService;

        /// <summary>
        /// Stores one photo. With replaceExisting, the name for index is reused and overwritten in
        /// storage. Because that name is already listed, the list, the flags, the recognition state
        /// and ValueChangedEvent stay unchanged. Without replaceExisting, the first free name is
        /// used and index has no effect.
        /// </summary>
        public async Task SavePhotos(PrideFen.Core.Models.EForms.FieldGroups.Fields.Image srcImage, int index = 0, bool replaceExisting = false, bool isFraud = false)
        {
            var imageID = GetImageName(index, replaceExisting);
            var dstMimeType = GetMimeType(index);

            byte[] image;
            // Converts only when the formats differ. An unknown or null source MIME type maps to
            // NONE, which never equals the JPEG target, so such input is always converted.
            if (ConvertMimeType(srcImage.MimeType) != dstMimeType)
            {
                switch (dstMimeType)
                {
                    case MimeType.PNG:
                        image = await _imageService.ConvertToPng(srcImage.image);
                        break;
                    case MimeType.JPEG:
                        image = await _imageService.ConvertToJpg(srcImage.image);
                        break;
                    default:
                        image = srcImage.image;
                        break;
                }
            }
            else
            {
                image = srcImage.image;
            }

            // Scaling applies only when Configuration exists and both maximums are nonzero;
            // otherwise 0 and 0 are passed on.
            var isImageConversion = Configuration != null &&
                                    Configuration.MaxWidthResolution != 0 &&
                                    Configuration.MaxHeightResolution != 0;

            var width = 0;
            var height = 0;
            if (isImageConversion)
            {
                width = Configuration.MaxWidthResolution;
                height = Configuration.MaxHeightResolution;
            }

            // A configured value is used only within 1 to 100. For example, 65 gives 65, while 0
            // or 150 keep the default 80.
            var compression = 80;
            if (Configuration != null &&
                Configuration.Compression > 0 &&
                Configuration.Compression <= 100)
            {
                compression = Configuration.Compression;
            }

            switch (dstMimeType)
            {
                case MimeType.PNG:
                    if (isImageConversion)
                    {
                        image = this._imageService.DownScale(image, width, height);
                    }                    
                    break;
                case MimeType.JPEG:
                    image = _imageService.ImageCompression(image, width, height, dstMimeType, true, compression);
                    break;
            }

            // Storage is written before the lists change, so if AddImage throws, ImagesIds and
            // FraudImages stay as they were.
            await EFormStorageManager.AddImage(image, imageID);
            
            if (!ImagesIds.Contains(imageID))
            {
                ImagesIds.Add(imageID);
                // A flag is appended only if SetFraud has not already supplied one. For example,
                // with 2 ids and 2 flags, a third id gives 3 > 2, so isFraud is appended.
                if (ImagesIds.Count > FraudImages.Count)
                {
                    FraudImages.Add(isFraud);
                    // With no flagged photo the state is reset to passed. A single flagged photo
                    // makes it false but leaves the failure count and type untouched.
                    if (FraudImages.All(b => !b))
                    {
                        this.ImageRecognitionPassed = true;
                        this.ImageRecognitionFailedNum = 0;
                        this.ImageRecognitionFailedType = null;
                    }
                    else
                    {
                        this.ImageRecognitionPassed = false;
                    }
                }
            }
        }

        /// <summary>
        /// Removes the stored file. If the id is listed, it also drops the id and the flag at the
        /// same position. Recognition resets to passed when no flag remains set, which includes an
        /// empty list; otherwise the state is left as it was.
        /// </summary>
        public async Task DeletePhoto(string id)
        {
            await EFormStorageManager.RemoveImage(id);

            if (imagesIds.Contains(id))
            {
                var pos = imagesIds.IndexOf(id);
                await EFormStorageManager.RemoveImage(id);
                imagesIds.Remove(id);
                FraudImages.RemoveAt(pos);
            }

            if (FraudImages.All(b => !b))
            {
                this.ImageRecognitionPassed = true;
                this.ImageRecognitionFailedNum = 0;
                this.ImageRecognitionFailedType = null;
            }
        }
        /// <summary>
        /// An index outside 0 to Count-1 removes nothing, but the recognition reset check still
        /// runs.
        /// </summary>
        public async Task DeletePhoto(int index)
        {
            if (index >= 0 && index < imagesIds.Count)
            {
                var id = imagesIds[index];
                await EFormStorageManager.RemoveImage(id);
                imagesIds.Remove(id);
                FraudImages.RemoveAt(index);
            }

            if (FraudImages.All(b => !b))
            {
                this.ImageRecognitionPassed = true;
                this.ImageRecognitionFailedNum = 0;
                this.ImageRecognitionFailedType = null;
            }
        }

        /// <summary>
        /// Iterates over a snapshot because DeletePhoto removes from imagesIds during the loop. An
        /// exception is caught and discarded: photos deleted so far stay deleted, and the final
        /// Clear calls, which raise ValueChangedEvent again, are skipped.
        /// </summary>
        public async Task DeletePhotos()
        {
            try
            {
                foreach (var item in imagesIds.ToList())
                {
                    await DeletePhoto(item);
                }

                imagesIds.Clear();
                FraudImages.Clear();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Overwrites an existing flag. Otherwise it appends at the end whatever imagePos is, so
        /// with 1 flag a call for position 3 fills position 1. It does not recompute
        /// ImageRecognitionPassed.
        /// </summary>
        public void SetFraud(int imagePos, bool isFraud)
        {
            if (FraudImages == null)
            {
                return;
            }
            else if (FraudImages.Count > imagePos)
            {
                FraudImages[imagePos] = isFraud;
            }
            else
            {
                FraudImages.Add(isFraud);
            }
        }

        public string GetFirstImagePath()
        {
            return GetImagePath(0);
        }

        /// <summary>
        /// Combines the id with EFormStorageManager.FolderPath; returns null when the index is at
        /// or past the count.
        /// </summary>
        public string GetImagePath(int currentPictureIndex)
        {
            string path = null;
            if (imagesIds != null && imagesIds.Count > currentPictureIndex)
            {
                path = System.IO.Path.Combine(EFormStorageManager.FolderPath, imagesIds[currentPictureIndex]);
            }
            return path;
        }

        public bool CanShowGallery()
        {
            return imagesIds != null && imagesIds.Count > 0;
        }

        /// <summary>
        /// Sets CurrentPhoto before navigating, so the gallery, which receives this component, sees
        /// the requested position.
        /// </summary>
        public void ShowGallery(int position)
        {
            this.CurrentPhoto = position;
            ShowGallery();
        }

        public void ShowGallery()
        { 
            ServiceManager.NavigationService.NavigateTo("ImageGalleryID", this);
        }

        /// <summary>
        /// Each name is FileName(upper-cased source, TemplateID, position) plus ".jpeg". Without
        /// replaceExisting, positions are tried from 1 upward until a name is not in imagesIds: if
        /// the names for 1 and 2 are taken, the name for 3 is returned. With replaceExisting the
        /// loop runs once and returns the name for index + 1, so index 0 gives position 1.
        /// </summary>
        public string GetImageName(int index, bool replaceExisting = false)
        {
            string id;
            string extension = MimeType.JPEG.ToString().ToLower();
            int pos = replaceExisting ? index + 1 : 1;
            do
            {
                id = $"{EFormStorageManager.FileName(FieldSource.ToString().ToUpper(), TemplateID, pos.ToString())}.{extension}";
                pos++;
            } while (imagesIds.Contains(id) && !replaceExisting);
            return id;
        }

        /// <summary>
        /// Returns JPEG for every index, so SavePhotos always targets JPEG.
        /// </summary>
        public MimeType GetMimeType(int index)
        {
            return MimeType.JPEG;
        }

        /// <summary>
        /// Matching ignores letter case; anything other than the two listed types, including null,
        /// gives NONE.
        /// </summary>
        public static MimeType ConvertMimeType(string mimeType)
        {
            switch (mimeType?.ToLower())
            {
                case "image/png":
                    return MimeType.PNG;
                case "image/jpeg":
                    return MimeType.JPEG;
            }
            return MimeType.NONE;
        }
    }
}
