/*
 * An image field with a warning message and a Warned flag. The constructor sets only the message,
 * Warned starts false, and the base constructor supplies an empty image list.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.Operations.EForm
{
    [DataContract]
    public class VellabexImageFraudFieldViewModel : VellabexImageFieldViewModel
    {
        [DataMember]
        public string WarningMessage { get; set; }

        [DataMember]
        public bool Warned { get; set; }

        public VellabexImageFraudFieldViewModel(string pWarningMessage)
        {
            WarningMessage = pWarningMessage;
        }
    }
}
