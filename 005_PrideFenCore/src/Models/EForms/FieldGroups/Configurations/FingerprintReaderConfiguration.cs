using PrideFen.Core.Models.Inputs.Configurations;

namespace PrideFen.Core.Models.EForms.FieldGroups.Configurations
{
    /// <summary>
    /// Settings shared by the fingerprint readers (server VellabexFingerprintConfigurationViewModel).
    /// The subclass tells which reader screen opens.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class FingerprintReaderConfiguration : Configuration
    {
        public Orientation DeviceOrientation;
        public FingerprintProcessType ProcessType;
        public FingerprintImageType FileType = FingerprintImageType.WSQ;
    }
}
