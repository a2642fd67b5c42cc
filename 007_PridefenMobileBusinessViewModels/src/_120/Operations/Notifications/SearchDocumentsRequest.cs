/*
 * A document-search request that carries a document Guid, a connection string and a list of short
 * label ids, and exposes them through ISearchDocumentsRequest.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._120.DomainEntities;
using Pridefen.Mobile.Business.ViewModels.Versions.Common;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.Notifications
{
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
        /// There is no parameterless constructor; the label list is kept by reference, not copied.
        /// </summary>
        public SearchDocumentsRequest(Guid pDocId, string pConnectionString, List<short> pLabelIds)
        {
            DocId = pDocId;
            ConnectionString = pConnectionString;
            LabelIds = pLabelIds;
        }
    }
}
