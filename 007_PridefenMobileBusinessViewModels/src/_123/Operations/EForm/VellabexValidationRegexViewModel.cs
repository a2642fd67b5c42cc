/*
 * Field validation holding a regex pattern string and a message. The KnownType entry admits the
 * pointer subclass wherever this type is declared.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm
{
    [DataContract]
    [KnownType(typeof(VellabexValidationRegexPointerViewModel))]
    public class VellabexValidationRegexViewModel : VellabexFieldValidationViewModel
    {
        [DataMember]
        public string Regex { get; set; }

        [DataMember]
        public string Message { get; set; }
    }
}
