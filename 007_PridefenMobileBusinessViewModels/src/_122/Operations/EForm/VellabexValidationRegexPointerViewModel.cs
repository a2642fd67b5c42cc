/*
 * A regex rule that also carries a TemplateFieldID. Its only constructor sets all three members,
 * and there is no parameterless constructor.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.EForm
{
    [DataContract]
    public class VellabexValidationRegexPointerViewModel : VellabexValidationRegexViewModel
    {
        [DataMember]
        public int TemplateFieldID { get; set; }

        public VellabexValidationRegexPointerViewModel(string pRegex, string pMessage, int pTemplateFieldId)
        {
            this.TemplateFieldID = pTemplateFieldId;
            this.Regex = pRegex;
            this.Message = pMessage;
        }

    }
}
