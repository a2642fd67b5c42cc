/*
 * Describes one form field: its id, title and flags, default value, validations, keyword,
 * placeholder, numeric bounds, values, type, source, log flag and external app. The combo, image
 * and image-fraud subclasses are known types, so a list of this type can carry them.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Enumerators;

namespace Pridefen.Mobile.Business.ViewModels.Versions._16.Operations.EForm
{
    [KnownType(typeof(VellabexComboBoxViewModel))]
    [KnownType(typeof(VellabexImageFieldViewModel))]
    [KnownType(typeof(VellabexImageFraudFieldViewModel))]
    [DataContract]
    public class VellabexTemplateFieldViewModel
    {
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
        /// Holds any VellabexFieldValidationViewModel kind, not only regex rules.
        /// </summary>
        [DataMember]
        public IList<VellabexFieldValidationViewModel> ValidationRegex { get; set; }

        [DataMember]
        public string Keyword { get; set; }

        [DataMember]
        public string Placeholder { get; set; }

        [DataMember]
        public bool Mandatory { get; set; }

        [DataMember]
        public int MinNumber { get; set; }

        [DataMember]
        public int MaxNumber { get; set; }

        /// <summary>
        /// Value is a list of strings, so a field can hold more than one value.
        /// </summary>
        [DataMember]
        public IList<string> Value { get; set; }

        [DataMember]
        public FieldType FieldType { get; set; }

        [DataMember]
        public FieldSource FieldSource { get; set; }

        /// <summary>
        /// With EmitDefaultValue false, a false UseInLog is left out of the output and reads back
        /// as false.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public bool UseInLog { get; set; }

        [DataMember]
        public VellabexExternalAppViewModel ExternalApp { get; set; }

        /// <summary>
        /// Only ValidationRegex starts as an empty list; Value and ExternalApp stay null until set.
        /// </summary>
        public VellabexTemplateFieldViewModel()
        {
            ValidationRegex = new List<VellabexFieldValidationViewModel>();
        }
    }
}
