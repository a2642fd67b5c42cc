/*
 * Pairs an operation id with its access rule text, through the IVellabexOpDocAccessRule contract.
 */
namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.OnDocuments
{
  using System.Runtime.Serialization;
  using Versions.Common;

  [DataContract]
  public class VellabexOpDocAccessRule : IVellabexOpDocAccessRule
  {
    [DataMember]
    public string OperationId { get; set; }

    [DataMember]
    public string AccessRule { get; set; }

    /// <summary>
    /// Both strings are stored as given; null is not rejected.
    /// </summary>
    public VellabexOpDocAccessRule(string pOperationId, string pAccessRule)
    {
      OperationId = pOperationId;
      AccessRule = pAccessRule;
    }
  }
}
