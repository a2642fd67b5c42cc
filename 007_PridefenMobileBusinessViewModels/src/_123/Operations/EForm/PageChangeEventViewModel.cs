/*
 * Validation trigger event that adds one serialized integer, the page to trigger, to its base
 * event.
 */
using System.Runtime.Serialization;


namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm
{
    [DataContract]
    public class PageChangeEventViewModel : ValidationTriggerEventViewModel
    {
        #region Data Members

        [DataMember]
        public int PageToTrigger { get; set; }

        #endregion Data Members

        #region Constructors

        /// <summary>
        /// The only constructor requires the page number, since no parameterless constructor is
        /// declared.
        /// </summary>
        public PageChangeEventViewModel(int pPageToTrigger)
        {
            PageToTrigger = pPageToTrigger;
        }

        #endregion Constructors
    }
}
