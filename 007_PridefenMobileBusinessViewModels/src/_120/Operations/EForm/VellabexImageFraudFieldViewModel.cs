/*
 * An image field that carries a warning message and a flag that records whether the warning was
 * given.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.EForm
{
    [DataContract]
    public class VellabexImageFraudFieldViewModel : VellabexImageFieldViewModel
    {
        [DataMember]
        public string WarningMessage { get; set; }

        [DataMember]
        public bool Warned { get; set; }

        /// <summary>
        /// The base constructor runs implicitly, so Images also starts as an empty list.
        /// </summary>
        public VellabexImageFraudFieldViewModel(string pWarningMessage)
        {
            WarningMessage = pWarningMessage;
        }
    }
}
