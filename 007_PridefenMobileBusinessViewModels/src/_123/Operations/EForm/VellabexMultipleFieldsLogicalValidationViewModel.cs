/*
 * Validation rule naming two fields by integer id, an operation value from ValidationOperations
 * and a message string. All are plain settable properties with no defaults.
 */
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Enumerators;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm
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
