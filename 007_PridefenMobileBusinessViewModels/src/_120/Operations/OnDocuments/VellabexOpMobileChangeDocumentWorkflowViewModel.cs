/*
 * An operation that carries acceptance rules plus two document-change entries, one for accept and
 * one for reject, and implements IVellabexOperationDocumentAcceptance.
 */
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._120.DomainEntities;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.OnDocuments
{
    [DataContract]
    public class VellabexOpMobileChangeDocumentWorkflowViewModel : VellabexOperationViewModel, IVellabexOperationDocumentAcceptance
    {
        [DataMember]
        public string AcceptanceRules { get; set; }

        [DataMember]
        public VellabexOpMobileChangeDocumentViewModel AcceptMobileChangeDocument { get; set; }

        [DataMember]
        public VellabexOpMobileChangeDocumentViewModel RejectMobileChangeDocument { get; set; }

        /// <summary>
        /// Stores the three arguments as given; null is accepted for any of them.
        /// </summary>
        public VellabexOpMobileChangeDocumentWorkflowViewModel(string pAcceptanceRules, VellabexOpMobileChangeDocumentViewModel pAcceptMobileChangeDocument, VellabexOpMobileChangeDocumentViewModel pRejectMobileChangeDocument)
        {
            AcceptanceRules = pAcceptanceRules;
            AcceptMobileChangeDocument = pAcceptMobileChangeDocument;
            RejectMobileChangeDocument = pRejectMobileChangeDocument;
        }

        /// <summary>
        /// Leaves all three members null, so code that reads them must check for null before use.
        /// </summary>
        public VellabexOpMobileChangeDocumentWorkflowViewModel()
        {

        }
    }
}
