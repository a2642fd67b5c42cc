/*
 * Field validation given as a regex pattern and its message; the known type registers the pointer
 * subclass.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.EForm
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
