/*
 * Regex validation that also names a template field by id. The constructor fills the inherited
 * regex and message together with that id and makes no checks.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm
{
    [DataContract]
    public class VellabexValidationRegexPointerViewModel : VellabexValidationRegexViewModel
    {
        [DataMember]
        public int TemplateFieldID { get; set; }

        public VellabexValidationRegexPointerViewModel(string pRegex, string pMessage, int pTemplateFieldId)
        {
            TemplateFieldID = pTemplateFieldId;
            Regex = pRegex;
            Message = pMessage;
        }
    }
}
