/*
 * A titled group of template fields placed on a numbered page, together with a list of validations
 * that span several fields.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.EForm
{
    [DataContract]
    public class VellabexFieldGroupViewModel
    {
        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public IList<VellabexTemplateFieldViewModel> TemplateFields { get; set; }

        [DataMember]
        public int Page { get; set; }

        /// <summary>
        /// Json.NET reads this list through MultipleFieldsValidationConverter, because the element
        /// type is abstract and cannot be created directly.
        /// </summary>
        [DataMember]
        [JsonConverter(typeof(MultipleFieldsValidationConverter))]
        public IList<VellabexMultipleFieldsValidationViewModel> Validation { get; set; }
    }
}
