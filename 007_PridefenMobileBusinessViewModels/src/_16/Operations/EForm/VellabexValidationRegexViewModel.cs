/*
 * A field validation holding a regular expression string and a message; the pointer subclass is
 * registered as a known type.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._16.Operations.EForm
{
    [KnownType(typeof(VellabexValidationRegexPointerViewModel))]
    [DataContract]
    public class VellabexValidationRegexViewModel : VellabexFieldValidationViewModel
    {
        [DataMember]
        public string Regex { get; set; }

        [DataMember]
        public string Message { get; set; }
    }
}
