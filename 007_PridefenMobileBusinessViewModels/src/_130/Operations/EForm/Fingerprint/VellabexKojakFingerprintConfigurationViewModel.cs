/*
 * A fingerprint configuration whose capture plan is a list of finger sequences, each holding its
 * own steps and message.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Pridefen.Mobile.Business.ViewModels.Versions._130.Operations.EForm.Fingerprint
{
    [DataContract]
    public class VellabexKojakFingerprintConfigurationViewModel : VellabexFingerprintConfigurationViewModel
    {
        [DataMember]
        public List<FingerSequenceStepsViewModel> FingerSequenceSteps { get; set; }

        public VellabexKojakFingerprintConfigurationViewModel()
        {
            // Starts as an empty list, so no sequence exists until one is added.
            FingerSequenceSteps = new List<FingerSequenceStepsViewModel>();
        }
    }

}
