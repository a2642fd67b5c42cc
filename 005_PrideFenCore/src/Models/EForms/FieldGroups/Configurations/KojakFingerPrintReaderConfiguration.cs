using System.Collections.Generic;
using Pridefen.Mobile.Business.ViewModels.Versions._130.Operations.EForm.Fingerprint;

namespace PrideFen.Core.Models.EForms.FieldGroups.Configurations
{
    /// <summary>
    /// Kojak reader (server VellabexKojakFingerprintConfigurationViewModel); unlike the others it
    /// holds several finger sequences.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class KojakFingerPrintReaderConfiguration : FingerprintReaderConfiguration
    {
        public List<FingerSequenceStepsViewModel> FingerSequenceSteps = new List<FingerSequenceStepsViewModel>();
    }
}
