/*
 * A validation trigger that carries a single page number.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._16.Operations.EForm
{
    [DataContract]
    public class PageChangeEventViewModel : ValidationTriggerEventViewModel
    {
        [DataMember]
        public int PageToTrigger { get; set; }


        /// <summary>
        /// No parameterless constructor is declared, so code building one must supply the page.
        /// </summary>
        public PageChangeEventViewModel(int pPageToTrigger)
        {
            PageToTrigger = pPageToTrigger;
        }
    }
}
