/*
 * A regex validation rule tied to a specific template field id. Its only constructor sets the
 * pattern, message and field id together.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.EForm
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
