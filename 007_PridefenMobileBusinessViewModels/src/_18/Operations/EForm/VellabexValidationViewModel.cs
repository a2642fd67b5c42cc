/*
 * Defines the validation hierarchy for single fields: a base type, a regex rule with its message,
 * a regex rule tied to a template field ID, and a rule checked by an external endpoint. KnownType
 * attributes on the base and on the regex type let lists of the base carry each subtype.
 */
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._18.DomainEntities;

namespace Pridefen.Mobile.Business.ViewModels.Versions._18.Operations.EForm
{
    [KnownType(typeof(VellabexExternalValidationViewModel))]
    [KnownType(typeof(VellabexValidationRegexPointerViewModel))]
    [KnownType(typeof(VellabexValidationRegexViewModel))]
    [DataContract]
    public class VellabexFieldValidationViewModel
    {
        public VellabexFieldValidationViewModel()
        { }
    }

    [KnownType(typeof(VellabexValidationRegexPointerViewModel))]
    [DataContract]
    public class VellabexValidationRegexViewModel : VellabexFieldValidationViewModel
    {
        [DataMember]
        public string Regex { get; set; }

        [DataMember]
        public string Message { get; set; }

        public VellabexValidationRegexViewModel()
        { }
    }

    [DataContract]
    public class VellabexValidationRegexPointerViewModel : VellabexValidationRegexViewModel
    {
        /// <summary>
        /// Holds the template field ID this regex rule is tied to.
        /// </summary>
        [DataMember]
        public int TemplateFieldID { get; set; }

        /// <summary>
        /// Sets all three members at once; this subtype has no parameterless constructor.
        /// </summary>
        public VellabexValidationRegexPointerViewModel(string pRegex, string pMessage, int pTemplateFieldId)
        {
            TemplateFieldID = pTemplateFieldId;
            Regex = pRegex;
            Message = pMessage;
        }
    }

    [DataContract]
    public class VellabexExternalValidationViewModel : VellabexFieldValidationViewModel
    {
        [DataMember]
        public VellabexEndPointViewModel EndPoint { get; set; }

        /// <summary>
        /// The endpoint is required at construction and stored as given.
        /// </summary>
        public VellabexExternalValidationViewModel(VellabexEndPointViewModel pEndPointViewModel)
        {
            EndPoint = pEndPointViewModel;
        }
    }
}
