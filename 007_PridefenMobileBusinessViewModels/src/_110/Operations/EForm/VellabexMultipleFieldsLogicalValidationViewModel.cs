/*
 * A cross-field rule comparing the fields with ids ID1 and ID2 through a ValidationOperations
 * value, with a message string. All members are plain settable properties with no defaults.
 */
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Enumerators;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.Operations.EForm
{
    [DataContract]
    public class VellabexMultipleFieldsLogicalValidationViewModel : VellabexMultipleFieldsValidationViewModel
    {
        [DataMember]
        public int ID1 { get; set; }

        [DataMember]
        public int ID2 { get; set; }

        [DataMember]
        public ValidationOperations Operation { get; set; }

        [DataMember]
        public string Message { get; set; }
    }
}
