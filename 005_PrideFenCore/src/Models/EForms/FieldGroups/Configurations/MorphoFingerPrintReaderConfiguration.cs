/*
 * Describes a Morpho fingerprint reader: the shared reader settings plus one finger sequence.
 */
using Pridefen.Mobile.Business.ViewModels.Versions._130.Operations.EForm.Fingerprint;

namespace PrideFen.Core.Models.EForms.FieldGroups.Configurations
{
    /// <summary>
    /// Morpho reader (server VellabexMorphoFingerprintConfigurationViewModel): one finger sequence.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class MorphoFingerPrintReaderConfiguration : FingerprintReaderConfiguration
    {
        /// <summary>
        /// Starts as an empty sequence, so a configuration read without this member still has one.
        /// </summary>
        public FingerSequenceStepsViewModel FingerSequenceSteps = new FingerSequenceStepsViewModel();
    }
}
