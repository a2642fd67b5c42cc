/*
 * Describes one field of a form template: its id, title, flags, default value, validation rules,
 * numeric limits, values, type, source and an optional external app. Only ValidationRegex gets an
 * initial empty list; every other reference member starts null. The KnownType entries let the
 * combo box, image, image fraud and face recognition subtypes be read through this type.
 */
using Pridefen.Mobile.Business.ViewModels.Enumerators;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.EForm
{
    [DataContract]
    [KnownType(typeof(VellabexComboBoxViewModel))]
    [KnownType(typeof(VellabexImageFieldViewModel))]
    [KnownType(typeof(VellabexImageFraudFieldViewModel))]
    [KnownType(typeof(VellabexFaceRecognitionFieldViewModel))]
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
        /// Holds validations typed by their base class, so regex rules and pointer rules can share
        /// one list.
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

        [DataMember]
        public IList<string> Value { get; set; }

        [DataMember]
        public FieldType FieldType { get; set; }

        [DataMember]
        public FieldSource FieldSource { get; set; }

        /// <summary>
        /// Only UseInLog has EmitDefaultValue=false, so a false value here is left out, while a
        /// false Hidden, ReadOnly or Mandatory is still written.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public bool UseInLog { get; set; }

        [DataMember]
        public VellabexExternalAppViewModel ExternalApp { get; set; }

        public VellabexTemplateFieldViewModel()
        {
            ValidationRegex = new List<VellabexFieldValidationViewModel>();
        }
    }
}
