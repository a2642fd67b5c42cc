/*
 * Result pairing one document id with its labels, each an id and its content.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.Operations.Notifications
{
    [DataContract]
    public class SearchDocumentsViewModel
    {
        [DataMember]
        public Guid DocId { get; set; }

        [DataMember]
        public List<Label> Labels { get; set; }
    }
}
