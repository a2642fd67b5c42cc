/*
 * Request carrying a document id, a connection string and the label ids to search; it is filled
 * either through the three-argument constructor or through the empty one plus the setters.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.Operations.Notifications
{
    [DataContract]
    public class SearchDocumentsRequest
    {
        public SearchDocumentsRequest(Guid pDocId, string pConnectionString, List<short> pLabelIds)
        {
            DocId = pDocId;
            ConnectionString = pConnectionString;
            // The label list is stored by reference, so later changes to the caller's list show in
            // the request.
            LabelIds = pLabelIds;
        }

        public SearchDocumentsRequest()
        {
        }

        [DataMember]
        public Guid DocId { get; set; }

        [DataMember]
        public string ConnectionString { get; set; }

        [DataMember]
        public List<short> LabelIds { get; set; }
    }
}
