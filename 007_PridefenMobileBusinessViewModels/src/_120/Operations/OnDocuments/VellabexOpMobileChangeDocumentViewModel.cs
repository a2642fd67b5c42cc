/*
 * Holds one rules-modification string, which is passed to the only constructor; the class has no
 * parameterless constructor, so creators must supply the string.
 */
using System.Runtime.Serialization;


namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.OnDocuments
{
    [DataContract]
    public class VellabexOpMobileChangeDocumentViewModel
    {
        [DataMember]
        public string RulesModification { get; set; }

        public VellabexOpMobileChangeDocumentViewModel(string pRulesModification)
        {
            RulesModification = pRulesModification;
        }
    }
}
