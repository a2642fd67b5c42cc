using System.Collections.Generic;
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight.Command;
using PrideFen.Core.Forms.FormInputs.ComponentsInterfaces;
using PrideFen.Core.Forms.FormInputs.FormComponents;
using PrideFen.Core.Models.EForms.FieldGroups.Fields;

namespace PrideFen.Core.Forms.FormInputs
{
    /// <summary>
    /// Photo field. Its values are the ids of the stored photos, and the template's Images list
    /// follows them, one entry per photo named after its file.
    /// </summary>
    public class ImageCaptureInput : InputTemplate, IImageComponent
    {
        private const string FraudFieldType = "VellabexImageFraudFieldViewModel";
        private const string ImageMimeType = "image/jpeg";

        private RelayCommand<int> _readCommand;
        private RelayCommand<int> _showOptionCommand;

        /// <summary>
        /// A fraud image field checks its photos for fraud, and a face photo field checks them
        /// for a face.
        /// </summary>
        public ImageCaptureInput(FieldTemplate pFieldTemplate) : base(pFieldTemplate)
        {
            if (pFieldTemplate.Images == null)
            {
                pFieldTemplate.Images = new List<Image>();
            }

            var checkFraud = pFieldTemplate.__type != null && pFieldTemplate.__type.Contains(FraudFieldType);
            var checkFace = pFieldTemplate.FieldSource == FieldSource.FacePhoto;
            ImageComponent = new ImageComponent(pFieldTemplate, pFieldTemplate.Images, checkFraud, checkFace);
            ImageComponent.ValueChangedEvent += OnImagesChanged;
        }

        public ImageComponent ImageComponent { get; private set; }

        /// <summary>
        /// Takes photos: -1 goes through every photo from the first, any other position retakes
        /// that one.
        /// </summary>
        public RelayCommand<int> ReadCommand
        {
            get { return _readCommand ?? (_readCommand = new RelayCommand<int>(Read)); }
        }

        /// <summary>
        /// Opens the gallery at the photo in the given position.
        /// </summary>
        public RelayCommand<int> ShowOptionCommand
        {
            get { return _showOptionCommand ?? (_showOptionCommand = new RelayCommand<int>(ImageComponent.ShowGallery)); }
        }

        public void Read(int pPosition)
        {
            ImageComponent.CurrentPhoto = pPosition;
            LaunchExternalApp(FieldTemplate.ExternalApp, ExternalAppAction.ImageCaptureDefault);
        }

        private void OnImagesChanged(ObservableCollection<string> pImagesIds)
        {
            UpdateImages(FieldTemplate.Images, ImageComponent);
            SetValues(new List<string>(pImagesIds));
        }

        /// <summary>
        /// Rewrites the list in place, which the component shares, from the component's photo ids.
        /// A photo flagged as fraud is not in good status.
        /// </summary>
        internal static void UpdateImages(List<Image> pImages, ImageComponent pComponent)
        {
            if (pImages == null || pComponent == null)
            {
                return;
            }

            pImages.Clear();
            for (var i = 0; i < pComponent.ImagesIds.Count; i++)
            {
                var isFraud = i < pComponent.FraudImages.Count && pComponent.FraudImages[i];
                pImages.Add(new Image { Name = pComponent.ImagesIds[i], MimeType = ImageMimeType, GoodStatus = !isFraud });
            }
        }
    }
}
