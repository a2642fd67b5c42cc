/*
 * Definition of one form template field: id, title, hidden and read-only flags, a default value,
 * validations, keyword, placeholder, a mandatory flag, a number range, current values, type,
 * source and an optional external app. Its known types let the combo box and image field
 * subclasses serialize where this base type is declared.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Enumerators;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.EForm
{
    [KnownType(typeof(VellabexComboBoxViewModel))]
    [KnownType(typeof(VellabexImageFraudFieldViewModel))]
    [KnownType(typeof(VellabexImageFieldViewModel))]
    [DataContract]
    public class VellabexTemplateFieldViewModel
    {
        public VellabexTemplateFieldViewModel()
        {
            // A new field therefore holds an empty validation list rather than null until a caller
            // replaces it.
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
        
        [DataMember]
        public IList<VellabexFieldValidationViewModel> ValidationRegex { get; set; }

        [DataMember]
        public string Keyword { get; set; }

        [DataMember]
        public string Placeholder { get; set; }

        [DataMember]
        public bool Mandatory { get; set; }

        /// <summary>
        /// MinNumber and MaxNumber both default to 0, and nothing here checks that the minimum
        /// stays at or below the maximum.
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

        /// <summary>
        /// Only UseInLog skips its default value, so false is left out while every other member is
        /// always written.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public bool UseInLog { get; set; }

        [DataMember]
        public VellabexExternalAppViewModel ExternalApp { get; set; }
    }
}
