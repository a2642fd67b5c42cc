/*
 * Adds a warning message and a flag named Warned to an image field.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._18.Operations.EForm
{
    [DataContract]
    public class VellabexImageFraudFieldViewModel : VellabexImageFieldViewModel
    {
        [DataMember]
        public string WarningMessage { get; set; }

        [DataMember]
        public bool Warned { get; set; }

        /// <summary>
        /// The only constructor requires the message; Warned stays false until set, and the image
        /// list comes from the base constructor.
        /// </summary>
        public VellabexImageFraudFieldViewModel(string pWarningMessage)
        {
            WarningMessage = pWarningMessage;
        }
    }
}
