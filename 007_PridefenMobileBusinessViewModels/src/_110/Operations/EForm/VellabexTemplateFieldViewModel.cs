/*
 * Defines a serializable form field: id, title, hidden and read-only flags, default and current
 * values, validation rules, keyword, placeholder, numeric bounds, type, source, a log flag and an
 * optional external app. Combo box, image and image fraud fields are declared as known subtypes,
 * so field lists typed as this class carry them. The constructor creates an empty validation list,
 * and everything else starts at its default.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Enumerators;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.Operations.EForm
{
    [DataContract]
    [KnownType(typeof(VellabexComboBoxViewModel))]
    [KnownType(typeof(VellabexImageFraudFieldViewModel))]
    [KnownType(typeof(VellabexImageFieldViewModel))]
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
        /// Holds any VellabexFieldValidationViewModel subtype, not only regex rules.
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
        /// Nothing here ties MinNumber to MaxNumber. Both start at zero.
        /// </summary>
        [DataMember]
        public int MinNumber { get; set; }

        [DataMember]
        public int MaxNumber { get; set; }

        /// <summary>
        /// A list of strings rather than one string. It starts null.
        /// </summary>
        [DataMember]
        public IList<string> Value { get; set; }

        [DataMember]
        public FieldType FieldType { get; set; }

        [DataMember]
        public FieldSource FieldSource { get; set; }

        /// <summary>
        /// EmitDefaultValue false leaves the member out when false, so only true is written, and a
        /// missing element reads back as false.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public bool UseInLog { get; set; }

        [DataMember]
        public VellabexExternalAppViewModel ExternalApp { get; set; }

        public VellabexTemplateFieldViewModel()
        {
            this.ValidationRegex = new List<VellabexFieldValidationViewModel>();
        }
    }
}
