/*
 * One group of template fields with a title and a page number, plus validations that span several
 * fields.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm
{
    [DataContract]
    public class VellabexFieldGroupViewModel
    {
        #region Data Members

        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public IList<VellabexTemplateFieldViewModel> TemplateFields { get; set; }

        [DataMember]
        public int Page { get; set; }

        [DataMember]
        [JsonConverter(typeof(MultipleFieldsValidationConverter))]
        public IList<VellabexMultipleFieldsValidationViewModel> Validation { get; set; }

        #endregion Data Members

    }
}
