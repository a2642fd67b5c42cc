/*
 * Describes one field of an e-form template: identity, title, visibility and edit flags, default
 * and current values, validations, numeric bounds, type and source, and an optional external app.
 * The KnownType attributes let a field list carry combo box, image and image fraud subtypes, and
 * field groups depend on this because they hold their fields as this base type.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Enumerators;
using Pridefen.Mobile.Business.ViewModels.Versions._18.DomainEntities;
using Newtonsoft.Json;

namespace Pridefen.Mobile.Business.ViewModels.Versions._18.Operations.EForm
{
    /// <summary>
    /// Estrutura que é encapsula a informação de um campo retornado do webservice
    /// </summary>
    [KnownType(typeof(VellabexComboBoxViewModel))]
    [KnownType(typeof(VellabexImageFraudFieldViewModel))]
    [KnownType(typeof(VellabexImageFieldViewModel))]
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
        /// Holds any field validation subtype despite its name, because the list type is the
        /// validation base.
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
        /// MinNumber and MaxNumber are not checked against each other here; both start at zero.
        /// </summary>
        [DataMember]
        public int MinNumber { get; set; }

        [DataMember]
        public int MaxNumber { get; set; }

        /// <summary>
        /// A list, so a field can carry several values; it stays null until set.
        /// </summary>
        [DataMember]
        public IList<string> Value { get; set; }

        [DataMember]
        public FieldType FieldType { get; set; }

        [DataMember]
        public FieldSource FieldSource { get; set; }

        /// <summary>
        /// False is left out of the payload, so a missing UseInLog reads as false.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public bool UseInLog { get; set; }

        [DataMember]
        public VellabexExternalAppViewModel ExternalApp { get; set; }

        public VellabexTemplateFieldViewModel()
        {
            // Only the validation list is created; Value and ExternalApp stay null.
            ValidationRegex = new List<VellabexFieldValidationViewModel>();
        }
    }
}
