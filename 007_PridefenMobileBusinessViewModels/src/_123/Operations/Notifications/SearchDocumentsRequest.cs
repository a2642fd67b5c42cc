/*
 * Request to search documents by a document Guid, a connection string and a list of short label
 * ids, implementing the common search-request interface.
 */
using Pridefen.Mobile.Business.ViewModels.Versions.Common;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.Notifications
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
        /// The only constructor sets all three members, and the label list is stored by reference.
        /// </summary>
        public SearchDocumentsRequest(Guid pDocId, string pConnectionString, List<short> pLabelIds)
        {
            this.DocId = pDocId;
            this.ConnectionString = pConnectionString;
            this.LabelIds = pLabelIds;
        }
    }
}
