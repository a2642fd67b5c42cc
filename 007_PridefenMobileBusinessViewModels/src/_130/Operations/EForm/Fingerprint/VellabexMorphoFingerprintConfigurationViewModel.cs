/*
 * A fingerprint configuration whose capture plan is a single finger sequence of steps with an
 * informational message.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._130.Operations.EForm.Fingerprint
{
    [DataContract]
    public class VellabexMorphoFingerprintConfigurationViewModel : VellabexFingerprintConfigurationViewModel
    {
        [DataMember]
        public FingerSequenceStepsViewModel FingerSequenceSteps { get; set; }

        public VellabexMorphoFingerprintConfigurationViewModel()
        {
            // The sequence object is created up front, with its own empty step list, so steps can
            // be appended at once.
            FingerSequenceSteps = new FingerSequenceStepsViewModel();
        }
    }

}
