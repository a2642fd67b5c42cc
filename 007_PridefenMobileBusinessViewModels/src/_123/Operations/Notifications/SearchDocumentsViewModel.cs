/*
 * Search result for one document: its labels and the operations that may access it, with helpers
 * to add an operation, count entries and look one up by operation id.
 */
using Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.OnDocuments;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;


namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.Notifications
{
    [DataContract]
    public class SearchDocumentsViewModel
    {
        #region Data Members

        [DataMember]
        public Guid DocId { get; set; }

        [DataMember]
        public List<Label> Labels { get; set; }

        [DataMember]
        public List<VellabexOpDocAccessable> AccessablesOperation { get; set; }

        #endregion Data Members

        #region Constructors

        public SearchDocumentsViewModel()
        {
            AccessablesOperation = new List<VellabexOpDocAccessable>();
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the operation list starts empty here too.
        /// </summary>
        public SearchDocumentsViewModel(Guid pDocId, List<Label> pLabels) : this()
        {
            DocId = pDocId;
            Labels = pLabels;
        }

        #endregion Constructors

        #region PÚblic Methods

        public void AddAccessableOperation(VellabexOpDocAccessable pVellabexOpDocAccessable)
        {
            // Re-creates the list if it was set to null through the public setter.
            if (AccessablesOperation == null)
            {
                AccessablesOperation = new List<VellabexOpDocAccessable>();
            }
            AccessablesOperation.Add(pVellabexOpDocAccessable);
        }

        public int TotalAccessableOperations()
        {
            // Has no such null guard, so AccessablesOperation must be non-null here.
            return AccessablesOperation.Count;
        }

        public int TotalLabels()
        {
            // Labels has no default value, so it must be set, for example by the two-argument
            // constructor, before this is called.
            return Labels.Count;
        }

        public VellabexOpDocAccessable GetVellabexOpDocAccessable(string pOperationId)
        {
            // Returns the first operation whose id matches by ordinal string equality, or null
            // when none does. Duplicates after the first match are ignored.
            return this.AccessablesOperation.FirstOrDefault(p => p.OperationId == pOperationId);
        }

        #endregion Public Methods
    }
}
