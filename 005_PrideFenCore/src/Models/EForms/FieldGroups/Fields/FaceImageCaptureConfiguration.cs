namespace PrideFen.Core.Models.EForms.FieldGroups.Fields
{
    /// <summary>
    /// Image capture of a face (server VellabexFaceRecognitionCaptureConfigurationViewModel), with
    /// the limits of the fraud capture attempts.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class FaceImageCaptureConfiguration : ImageCaptureConfiguration
    {
        /// <summary>
        /// Attempt timeout; while the capture still uses this value, fraud mode allows fewer than
        /// WhistleCounter tries.
        /// </summary>
        public int Timeout;
        public int WhistleCounter;
    }
}
