using System.Collections.Generic;
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight.Command;
using PrideFen.Core.Forms.FormInputs.ComponentsInterfaces;
using PrideFen.Core.Forms.FormInputs.FormComponents;
using PrideFen.Core.Models;
using PrideFen.Core.Models.EForms.FieldGroups.Fields;

namespace PrideFen.Core.Forms.FormInputs
{
    /// <summary>
    /// Signature field. Its value is the id of the stored signature image, and the template's
    /// Images list follows it. Its changes do not clear a captured signature.
    /// </summary>
    public class SignatureInput : InputTemplate, ISignatureComponent, IImageComponent
    {
        private RelayCommand _readCommand;

        /// <summary>
        /// A field without a signature configuration gets the pad defaults.
        /// </summary>
        public SignatureInput(FieldTemplate pFieldTemplate) : base(pFieldTemplate)
        {
            if (pFieldTemplate.Images == null)
            {
                pFieldTemplate.Images = new List<Image>();
            }

            if (pFieldTemplate.ExternalApp?.Configuration is SignatureConfiguration)
            {
                SignatureComponent = new SignatureComponent(pFieldTemplate);
            }
            else
            {
                var defaults = new Shortcut { ExternalApp = new ExternalApp { Configuration = new SignatureConfiguration() } };
                SignatureComponent = new SignatureComponent(defaults, pFieldTemplate);
            }
            ImageComponent.ValueChangedEvent += OnImagesChanged;
        }

        public SignatureComponent SignatureComponent { get; private set; }

        public ImageComponent ImageComponent
        {
            get { return SignatureComponent.ImageComponent; }
        }

        /// <summary>
        /// Opens the signature pad.
        /// </summary>
        public RelayCommand ReadCommand
        {
            get { return _readCommand ?? (_readCommand = new RelayCommand(Read)); }
        }

        public void Read()
        {
            LaunchExternalApp(FieldTemplate.ExternalApp, ExternalAppAction.SignatureCaptureDefault);
        }

        private void OnImagesChanged(ObservableCollection<string> pImagesIds)
        {
            ImageCaptureInput.UpdateImages(FieldTemplate.Images, ImageComponent);
            SetValues(new List<string>(pImagesIds));
        }
    }
}
