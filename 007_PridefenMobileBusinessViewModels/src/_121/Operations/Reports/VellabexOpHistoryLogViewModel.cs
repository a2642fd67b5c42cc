/*
 * Operation type for the history log; it adds no members to its base.
 */
namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.Reports
{
  using DomainEntities;

  [System.Runtime.Serialization.DataContract]
  public class VellabexOpHistoryLogViewModel : VellabexOperationViewModel
  {
  }
}
