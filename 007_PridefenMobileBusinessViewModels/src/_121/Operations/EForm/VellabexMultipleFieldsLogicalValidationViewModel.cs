/*
 * Relates two template fields, ID1 and ID2, through a ValidationOperations value and carries a
 * message text with the rule.
 */
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Enumerators;

namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.EForm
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
