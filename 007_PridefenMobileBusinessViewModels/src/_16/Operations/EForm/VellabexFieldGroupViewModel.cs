using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Pridefen.Mobile.Business.ViewModels.Versions._16.Operations.EForm;

namespace Pridefen.Mobile.Business.ViewModels.Versions._16.Operations.EForm
{
    /// <summary>
    /// This object defines a group of fields and is the most abstract object returned by the portal.
    /// </summary>
    [DataContract]
    public class VellabexFieldGroupViewModel
    {
        /// <summary>
        /// One group of fields shown together. Page places it in the form.
        /// </summary>
        [DataMember]
        public string Title { get; set; }
		
		[DataMember]
        public IList<VellabexTemplateFieldViewModel> TemplateFields { get; set; }

        [DataMember]
        public int Page { get; set; }
		
        /// <summary>
        /// Json.NET uses the converter given by this attribute for this property. That converter
        /// only rebuilds lists of the populate-external kind; any other declared type reads as
        /// null.
        /// </summary>
        [JsonConverter(typeof(MultipleFieldsValidationConverter))]
        [DataMember]
        public IList<VellabexMultipleFieldsValidationViewModel> Validation { get; set; }
    }
}
