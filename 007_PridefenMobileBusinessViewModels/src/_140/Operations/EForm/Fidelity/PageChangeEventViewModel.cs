/*
 * A validation trigger event tied to a page number, optionally with conditions that pair a field
 * id with a value.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;
using Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm;

namespace Pridefen.Mobile.Business.ViewModels.Versions._140.Operations.EForm.Fidelity
{
    [DataContract]
    public class PageChangeEventViewModel : ValidationTriggerEventViewModel
    {
        [DataMember]
        public int PageToTrigger { get; set; }
        [DataMember]
        public List<VellabexPageTriggerConditionFieldViewModel> TriggerConditionFields { get; set; }

        public PageChangeEventViewModel(int pPageToTrigger)
        {
            // With this constructor alone, TriggerConditionFields stays null.
            PageToTrigger = pPageToTrigger;
        }

        /// <summary>
        /// Chains to the single-argument constructor, so PageToTrigger is set before the condition
        /// list is stored.
        /// </summary>
        public PageChangeEventViewModel(int pageToTrigger, List<VellabexPageTriggerConditionFieldViewModel> triggerConditionFields) : this(pageToTrigger)
        {
            TriggerConditionFields = triggerConditionFields;
        }
    }
}
