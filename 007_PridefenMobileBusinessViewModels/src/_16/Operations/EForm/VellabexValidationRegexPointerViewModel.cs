/*
 * Adds a TemplateFieldID to the regex validation and is a known type of both validation bases.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._16.Operations.EForm
{
    // Quando uma validação faz referência a outro campo
    [DataContract]
    public class VellabexValidationRegexPointerViewModel : VellabexValidationRegexViewModel
    {
        [DataMember]
        public int TemplateFieldID { get; set; }

        /// <summary>
        /// Sets the referenced field id and then the inherited Regex and Message; no parameterless
        /// constructor is declared.
        /// </summary>
        public VellabexValidationRegexPointerViewModel(string pRegex, string pMessage, int pTemplateFieldId)
        {
            TemplateFieldID = pTemplateFieldId;
            Regex = pRegex;
            Message = pMessage;
        }
    }
}
