/*
 * A fingerprint configuration built on the _130 base type that carries one finger sequence. The
 * constructor creates that sequence empty, so steps can be appended without a null check.
 */
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._130.Operations.EForm.Fingerprint;

namespace Pridefen.Mobile.Business.ViewModels.Versions._131.Operations.EForm.Finferprint
{
    [DataContract]
    public class VellabexColumbosFingerprintConfigurationViewModel : VellabexFingerprintConfigurationViewModel
    {
        [DataMember]
        public FingerSequenceStepsViewModel FingerSequenceSteps { get; set; }

        public VellabexColumbosFingerprintConfigurationViewModel()
        {
            FingerSequenceSteps = new FingerSequenceStepsViewModel();
        }
    }

}
