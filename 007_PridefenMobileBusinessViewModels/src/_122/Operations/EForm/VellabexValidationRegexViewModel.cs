/*
 * A field validation made of a regex pattern string and a message. KnownType admits the pointer
 * subtype, which adds a field id.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.EForm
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
