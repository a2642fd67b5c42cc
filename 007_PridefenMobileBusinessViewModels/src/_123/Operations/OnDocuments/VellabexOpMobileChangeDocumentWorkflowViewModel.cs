/*
 * Extends the base operation view model with acceptance rules and two change-document entries, one
 * for accepting and one for rejecting, and implements the document-acceptance interface.
 */
using Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.OnDocuments
{
    [DataContract]
    public class VellabexOpMobileChangeDocumentWorkflowViewModel : VellabexOperationViewModel, IVellabexOperationDocumentAcceptance
    {
        #region Data Memebers

        [DataMember]
        public string AcceptanceRules { get; set; }

        [DataMember]
        public VellabexOpMobileChangeDocumentViewModel AcceptMobileChangeDocument { get; set; }

        [DataMember]
        public VellabexOpMobileChangeDocumentViewModel RejectMobileChangeDocument { get; set; }

        #endregion Data Memebers

        #region Constructors

        /// <summary>
        /// Stores the three values as given, without checks, so any of them may be null.
        /// </summary>
        public VellabexOpMobileChangeDocumentWorkflowViewModel(string pAcceptanceRules,
                                                            VellabexOpMobileChangeDocumentViewModel pAcceptMobileChangeDocument,
                                                            VellabexOpMobileChangeDocumentViewModel pRejectMobileChangeDocument)
        {
            AcceptanceRules = pAcceptanceRules;
            AcceptMobileChangeDocument = pAcceptMobileChangeDocument;
            RejectMobileChangeDocument = pRejectMobileChangeDocument;
        }

        /// <summary>
        /// The parameterless constructor leaves all three null, so code that reads the workflow
        /// must handle missing parts.
        /// </summary>
        public VellabexOpMobileChangeDocumentWorkflowViewModel() { }

        #endregion Constructors

    }
}
