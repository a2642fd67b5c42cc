/*
 * Pairs a signature's help text, sign colour and stroke width with an ImageComponent that stores
 * the image. Both public constructors call one private constructor. They differ only in whether
 * the SignatureConfiguration comes from the shortcut's external app or from the field template's.
 */
using PrideFen.Core.Forms.FormInputs.FormComponents;
using PrideFen.Core.Helpers;
using PrideFen.Core.Managers;
using PrideFen.Core.Models.EForms.FieldGroups.Configurations;
using PrideFen.Core.Models.EForms.FieldGroups.Fields;
using PrideFen.Core.Services;

namespace PrideFen.Core.Forms.FormInputs.FormComponents
{
    public class SignatureComponent
    {
        public ImageComponent ImageComponent { get; set; }

        public string HelpText { get; set; }
        public string SignColor { get; set; }
        public string StrokeWidth { get; set; }

        /// <summary>
        /// The ImageComponent is always built from the field template, even on the shortcut path.
        /// The configuration must be a SignatureConfiguration: with any other type, as yields null
        /// and the property reads below throw.
        /// </summary>
        private SignatureComponent(SignatureConfiguration configuration, FieldTemplate fieldTemplate)
        {
            this.ImageComponent = new ImageComponent(fieldTemplate, fieldTemplate.Images);
            this.HelpText = configuration.HelpText;
            this.SignColor = configuration.SignColor;
            this.StrokeWidth = configuration.StrokeWidth;
        }
        public SignatureComponent(Shortcut shortcut, FieldTemplate fieldTemplate) : this(shortcut.ExternalApp.Configuration as SignatureConfiguration, fieldTemplate) { }
        public SignatureComponent(FieldTemplate fieldTemplate) : this(fieldTemplate.ExternalApp.Configuration as SignatureConfiguration, fieldTemplate) { }
    }
}
