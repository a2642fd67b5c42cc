/*
 * A validation that spans fields: it names two field ids, ID1 and ID2, an operation from
 * ValidationOperations that relates them, and a message text.
 */
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Enumerators;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.EForm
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
