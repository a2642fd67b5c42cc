/*
 * Pairs two field ids, ID1 and ID2, with an Operation value and a Message. The parameterless
 * constructor leaves all four at their defaults: 0 for the ids, null for Message.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.EForm
{
    [DataContract]
    public class VellabexMultipleFieldsLogicalValidationViewModel : VellabexMultipleFieldsValidationViewModel
    {
        [DataMember]
        public int ID1 { get; set; }

        [DataMember]
        public int ID2 { get; set; }

        [DataMember]
        public ViewModels.Enumerators.ValidationOperations Operation { get; set; }

        [DataMember]
        public string Message { get; set; }

        public VellabexMultipleFieldsLogicalValidationViewModel()
        {
        }
    }
}
