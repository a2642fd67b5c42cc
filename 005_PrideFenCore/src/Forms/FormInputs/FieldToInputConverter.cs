using System.Collections.Generic;
using System.Collections.ObjectModel;
using PrideFen.Core.Models.EForms.FieldGroups;
using PrideFen.Core.Models.EForms.FieldGroups.Fields;

namespace PrideFen.Core.Forms.FormInputs
{
    /// <summary>
    /// Builds the screen inputs of a form from its field groups.
    /// </summary>
    public static class FieldToInputConverter
    {
        /// <summary>
        /// One InputGroup per field group and one input per field, both in the given order, so
        /// that group i and input j stand for FieldGroups[i].TemplateFields[j]. Null gives an
        /// empty collection.
        /// </summary>
        public static ObservableCollection<InputGroup> Convert(List<FieldGroup> pFieldGroups)
        {
            var result = new ObservableCollection<InputGroup>();
            if (pFieldGroups == null)
            {
                return result;
            }

            foreach (var fieldGroup in pFieldGroups)
            {
                var inputGroup = new InputGroup(fieldGroup);
                if (fieldGroup?.TemplateFields != null)
                {
                    foreach (var fieldTemplate in fieldGroup.TemplateFields)
                    {
                        if (fieldTemplate != null)
                        {
                            inputGroup.InputTemplates.Add(Convert(fieldTemplate));
                        }
                    }
                }
                result.Add(inputGroup);
            }
            return result;
        }

        /// <summary>
        /// A field with options is a combo box whatever its source. Otherwise the source decides,
        /// and fields typed in (Input, Form, or any other source) go by their type.
        /// </summary>
        public static InputTemplate Convert(FieldTemplate pFieldTemplate)
        {
            if (pFieldTemplate.ComboValues != null)
            {
                return new ComboBoxInput(pFieldTemplate);
            }

            switch (pFieldTemplate.FieldSource)
            {
                case FieldSource.Barcode:
                case FieldSource.QrCode:
                case FieldSource.Pdf417:
                    return new BarCodeInput(pFieldTemplate);
                case FieldSource.Signature:
                    return new SignatureInput(pFieldTemplate);
                case FieldSource.Image:
                case FieldSource.Photo:
                case FieldSource.FacePhoto:
                    return new ImageCaptureInput(pFieldTemplate);
                case FieldSource.GPS:
                    return new LocationInput(pFieldTemplate);
                case FieldSource.Fingerprint:
                    return new FingerprintReaderInput(pFieldTemplate);
            }

            switch (pFieldTemplate.FieldType)
            {
                case FieldType.Date:
                    return new DateInput(pFieldTemplate);
                case FieldType.Location:
                    return new LocationInput(pFieldTemplate);
                default:
                    return new TextInput(pFieldTemplate);
            }
        }
    }
}
