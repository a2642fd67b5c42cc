/*
 * Describes a Columbos fingerprint reader: the shared reader settings plus a single finger
 * sequence.
 */
using Pridefen.Mobile.Business.ViewModels.Versions._130.Operations.EForm.Fingerprint;

namespace PrideFen.Core.Models.EForms.FieldGroups.Configurations
{
    /// <summary>
    /// Columbos reader (server VellabexColumbosFingerprintConfigurationViewModel): one finger
    /// sequence.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class ColumbosFingerPrintReaderConfiguration : FingerprintReaderConfiguration
    {
        /// <summary>
        /// Created empty up front, so a reader whose JSON leaves the sequence out still has one.
        /// </summary>
        public FingerSequenceStepsViewModel FingerSequenceSteps = new FingerSequenceStepsViewModel();
    }
}
