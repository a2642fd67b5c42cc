/*
 * Regex validation tied to another template field by that field's id. Its only constructor sets
 * the pattern, the message and the id together, so there is no parameterless one.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.EForm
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
