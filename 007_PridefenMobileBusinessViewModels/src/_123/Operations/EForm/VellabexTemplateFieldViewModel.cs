/*
 * Describes one template field: id, title, hidden and read-only flags, a default value, validation
 * rules, keyword, placeholder, mandatory flag, numeric bounds, values, type, source and an
 * external app. The KnownType list lets the combo box, image, fingerprint (two namespace
 * versions), image fraud and face recognition field types stand in for this type during
 * serialization. Only UseInLog is dropped from output when false; every other member is always
 * written.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Enumerators;
using Pridefen.Mobile.Business.ViewModels.Versions._124.Operations.EForm;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm
{
    [DataContract]
    [KnownType(typeof(VellabexComboBoxViewModel))]
    [KnownType(typeof(VellabexImageFieldViewModel))]
    [KnownType(typeof(Versions._124.Operations.EForm.Fingerprint.VellabexFingerprintFieldViewModel))]
    [KnownType(typeof(Versions._130.Operations.EForm.Fingerprint.VellabexFingerprintFieldViewModel))]
    [KnownType(typeof(VellabexImageFraudFieldViewModel))]
    [KnownType(typeof(VellabexFaceRecognitionFieldViewModel))]
    public class VellabexTemplateFieldViewModel
    {
        /// <summary>
        /// Only ValidationRegex gets an empty list here, and Value stays null until set. A
        /// deserialized instance may have either list null, because this constructor is skipped.
        /// </summary>
        public VellabexTemplateFieldViewModel()
        {
            ValidationRegex = new List<VellabexFieldValidationViewModel>();
        }

        [DataMember]
        public int TemplateFieldID { get; set; }

        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public bool Hidden { get; set; }

        [DataMember]
        public bool ReadOnly { get; set; }

        [DataMember]
        public string DefaultValue { get; set; }

        /// <summary>
        /// Items are typed as VellabexFieldValidationViewModel, so VellabexValidationRegexViewModel
        /// and its pointer subclass both fit.
        /// </summary>
        [DataMember]
        public IList<VellabexFieldValidationViewModel> ValidationRegex { get; set; }

        [DataMember]
        public string Keyword { get; set; }

        [DataMember]
        public string Placeholder { get; set; }

        [DataMember]
        public bool Mandatory { get; set; }

        /// <summary>
        /// MinNumber and MaxNumber are not checked against each other here, so any pair is
        /// accepted, including a minimum above the maximum.
        /// </summary>
        [DataMember]
        public int MinNumber { get; set; }

        [DataMember]
        public int MaxNumber { get; set; }

        [DataMember]
        public IList<string> Value { get; set; }

        [DataMember]
        public FieldType FieldType { get; set; }

        [DataMember]
        public FieldSource FieldSource { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public bool UseInLog { get; set; }

        [DataMember]
        public VellabexExternalAppViewModel ExternalApp { get; set; }
    }
}
