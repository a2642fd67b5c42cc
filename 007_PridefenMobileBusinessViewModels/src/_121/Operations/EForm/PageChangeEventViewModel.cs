/*
 * Validation trigger event that holds the page number to trigger, set through its one constructor.
 */
namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.EForm
{
  using System.Runtime.Serialization;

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
