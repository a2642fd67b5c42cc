/*
 * Groups template fields under a title and page number, and carries a list of cross-field
 * validation rules.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._110.DomainEntities;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.Operations.EForm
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
        /// The element type is abstract, so Json.NET relies on MultipleFieldsValidationConverter to
        /// produce concrete instances, while DataContract serialization uses the declared known
        /// types.
        /// </summary>
        [DataMember]
        [JsonConverter(typeof(MultipleFieldsValidationConverter))]
        public IList<VellabexMultipleFieldsValidationViewModel> Validation { get; set; }
    }
}
