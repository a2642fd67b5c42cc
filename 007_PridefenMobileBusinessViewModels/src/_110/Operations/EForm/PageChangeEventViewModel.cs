/*
 * Validation trigger event that records the page number that triggers validation, set through its
 * only constructor.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.Operations.EForm
{
    [DataContract]
    public class PageChangeEventViewModel : ValidationTriggerEventViewModel
    {
        public PageChangeEventViewModel(int pPageToTrigger)
        {
            PageToTrigger = pPageToTrigger;
        }

        [DataMember]
        public int PageToTrigger { get; set; }
    }
}
