/*
 * An image field with a warning message and a Warned flag.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._16.Operations.EForm
{
    [DataContract]
    public class VellabexImageFraudFieldViewModel : VellabexImageFieldViewModel
    {
        [DataMember]
        public string WarningMessage { get; set; }
        [DataMember]
        public bool Warned { get; set; }

        /// <summary>
        /// The base constructor runs first, so Images starts as an empty list; Warned stays false.
        /// </summary>
        public VellabexImageFraudFieldViewModel(string pWarningMessage)
        {
            WarningMessage = pWarningMessage;
        }
    }
}
