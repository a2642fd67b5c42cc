/*
 * The result of a document search: the document id, its labels, and the operations that can access
 * the document. Operations are added one at a time. They can be counted and looked up by operation
 * id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._120.DomainEntities;
using Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.OnDocuments;


namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.Notifications
{
    [DataContract]
    public class SearchDocumentsViewModel
    {
        [DataMember]
        public Guid DocId { get; set; }

        [DataMember]
        public List<Label> Labels { get; set; }

        [DataMember]
        public List<VellabexOpDocAccessable> AccessablesOperation { get; set; }

        public SearchDocumentsViewModel()
        {
            AccessablesOperation = new List<VellabexOpDocAccessable>();
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the operation list exists before the id and
        /// the labels are set.
        /// </summary>
        public SearchDocumentsViewModel(Guid pDocId, List<Label> pLabels) : this()
        {
            DocId = pDocId;
            Labels = pLabels;
        }


        public void AddAccessableOperation(VellabexOpDocAccessable pVellabexOpDocAccessable)
        {
            // Recreates the list if it is null, for example after deserialization that skipped the
            // constructors.
            if(AccessablesOperation == null)
                AccessablesOperation = new List<VellabexOpDocAccessable>();
            AccessablesOperation.Add(pVellabexOpDocAccessable);
        }

        public int TotalAccessableOperations()
        {
            return AccessablesOperation.Count;
        }

        /// <summary>
        /// Labels stays null after the parameterless constructor, so it must be assigned before
        /// this method is called.
        /// </summary>
        public int TotalLabels()
        {
            return Labels.Count;
        }

        /// <summary>
        /// The string match is ordinal and case-sensitive. When ids repeat, the first entry added
        /// is returned; when none matches, the result is null.
        /// </summary>
        public VellabexOpDocAccessable GetVellabexOpDocAccessable(string pOperationId)
        {
            return AccessablesOperation.FirstOrDefault(p => p.OperationId == pOperationId);
        }

    }
}
