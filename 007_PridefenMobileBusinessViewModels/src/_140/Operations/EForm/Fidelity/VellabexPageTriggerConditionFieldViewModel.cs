/*
 * One page-trigger condition: a field id paired with a string value.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._140.Operations.EForm.Fidelity
{
    [DataContract]
    public class VellabexPageTriggerConditionFieldViewModel
    {
        [DataMember]
        public int FieldId { get; set; }
        [DataMember]
        public string Value { get; set; }
    }
}
