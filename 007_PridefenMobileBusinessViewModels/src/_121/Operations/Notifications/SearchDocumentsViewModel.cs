/*
 * Search result for one document: its labels and the operations that can access it. Helpers add
 * operations, count operations and labels, and look up an operation by id.
 */
namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.Notifications
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Runtime.Serialization;
  
  using OnDocuments;

  [DataContract]
  public class SearchDocumentsViewModel
  {
    [DataMember]
    public Guid DocId { get; set; }

    [DataMember]
    public List<Label> Labels { get; set; }

    [DataMember]
    public List<VellabexOpDocAccessable> AccessablesOperation { get; set; }

    /// <summary>
    /// Starts the operation list empty. The second constructor chains here, so both constructors
    /// give a non-null list.
    /// </summary>
    public SearchDocumentsViewModel()
    {
      AccessablesOperation = new List<VellabexOpDocAccessable>();
    }

    public SearchDocumentsViewModel(Guid pDocId, List<Label> pLabels)
      : this()
    {
      DocId = pDocId;
      Labels = pLabels;
    }

    public void AddAccessableOperation(VellabexOpDocAccessable pVellabexOpDocAccessable)
    {
      // Rebuilds the list if it is null, for example after it was set to null or after
      // deserialization that skipped the constructor.
      if (AccessablesOperation == null)
      {
        AccessablesOperation = new List<VellabexOpDocAccessable>();
      }

      AccessablesOperation.Add(pVellabexOpDocAccessable);
    }

    public int TotalAccessableOperations()
    {
      // Unlike AddAccessableOperation, this count needs AccessablesOperation to be non-null.
      return AccessablesOperation.Count;
    }

    public int TotalLabels()
    {
      // Requires Labels to be set. It is null after the parameterless constructor, and this call
      // then throws.
      return Labels.Count;
    }

    public VellabexOpDocAccessable GetVellabexOpDocAccessable(string pOperationId)
    {
      // Returns the first operation whose id is exactly equal, or null if none matches. If ids
      // repeat, the later entries are never returned.
      return AccessablesOperation.FirstOrDefault(p => p.OperationId == pOperationId);
    }
  }
}
