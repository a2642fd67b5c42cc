/*
 * A regex rule that also names a template field id. The constructor sets that id and the inherited
 * Regex and Message from its arguments.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.Operations.EForm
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
