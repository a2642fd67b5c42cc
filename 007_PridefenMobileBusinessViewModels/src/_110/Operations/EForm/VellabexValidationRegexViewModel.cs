/*
 * A field rule made of a regex pattern string and a message. The pointer variant is declared as a
 * known subtype.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.Operations.EForm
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
