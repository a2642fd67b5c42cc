/*
 * Describes one form template field: id, title, visibility and read-only flags, default value,
 * validation rules, keyword, placeholder, mandatory flag, numeric bounds, current values, type,
 * source, a log flag and an optional external app. The KnownType attributes let the four listed
 * field subtypes travel where this base type is declared.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Enumerators;

namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.EForm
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
        /// A false UseInLog is omitted from output, and a reader gets false back anyway.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
		public bool UseInLog { get; set; }
        [DataMember]
        public VellabexExternalAppViewModel ExternalApp { get; set; }

        /// <summary>
        /// The empty validation list exists only for objects built in code. A deserialized field
        /// without the member has null here.
        /// </summary>
        public VellabexTemplateFieldViewModel()
        {
            ValidationRegex = new List<VellabexFieldValidationViewModel>();
        }
	}
}
