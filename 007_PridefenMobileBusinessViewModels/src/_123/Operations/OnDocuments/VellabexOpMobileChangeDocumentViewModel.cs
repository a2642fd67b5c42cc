/*
 * Holds one rules-modification string, set by the only constructor. The change-document workflow
 * holds one of these for accepting and one for rejecting.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.OnDocuments
{
    [DataContract]
    public class VellabexOpMobileChangeDocumentViewModel
    {
        #region Data Memebers

        [DataMember]
        public string RulesModification { get; set; }

        #endregion Data Memebers

        #region Constructors

        public VellabexOpMobileChangeDocumentViewModel(string pRulesModification)
        {
            RulesModification = pRulesModification;
        }

        #endregion Constructors

    }
}
