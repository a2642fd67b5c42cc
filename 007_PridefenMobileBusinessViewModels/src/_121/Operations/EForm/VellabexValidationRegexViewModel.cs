/*
 * A validation rule made of a regex pattern and a message. The KnownType lets the field-pointer
 * subtype travel as this type.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.EForm
{
	[KnownType(typeof(VellabexValidationRegexPointerViewModel))]
    [DataContract]
	public class VellabexValidationRegexViewModel : VellabexFieldValidationViewModel
	{
        [DataMember]
		public string Regex { get; set; }
        [DataMember]
		public string Message { get; set; }
	}
}
