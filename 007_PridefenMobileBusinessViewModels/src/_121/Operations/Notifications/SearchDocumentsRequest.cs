/*
 * Request to search documents, holding a document Guid, a connection string and a list of short
 * label ids.
 */
namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.Notifications
{
  using System;
  using System.Collections.Generic;
  using System.Runtime.Serialization;

  using Versions.Common;

  [DataContract]
  public class SearchDocumentsRequest : ISearchDocumentsRequest
  {
    [DataMember]
    public Guid DocId { get; set; }

    [DataMember]
    public string ConnectionString { get; set; }

    [DataMember]
    public List<short> LabelIds { get; set; }

    /// <summary>
    /// There is no parameterless constructor. The label id list is stored by reference, so the
    /// caller's later edits show through.
    /// </summary>
    public SearchDocumentsRequest(Guid pDocId, string pConnectionString, List<short> pLabelIds)
    {
      DocId = pDocId;
      ConnectionString = pConnectionString;
      LabelIds = pLabelIds;
    }
  }
}
