/*
 * A serializable trigger event that carries one page number, which is set through the constructor;
 * it derives from ValidationTriggerEventViewModel.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.EForm
{
    [DataContract]
    public class PageChangeEventViewModel : ValidationTriggerEventViewModel
    {
        [DataMember]
        public int PageToTrigger { get; set; }

        public PageChangeEventViewModel(int pPageToTrigger)
        {
            PageToTrigger = pPageToTrigger;
        }
    }
}
