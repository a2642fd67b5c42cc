/*
 * Holds the capture parameters that FingerprintReaderFragment sets in InitCapture and passes to
 * MorphoDevice GetImage and Capture; CompressAlgo is the only value changed after setup, once per
 * capture according to the file type.
 */
using Com.Morpho.Morphosmart.Sdk;

namespace PrideFen.Droid.Fragments
{
    internal class PridefenMorphoCaptureInputContainer
    {
        public int Timeout { get; set; }

        public int AcquisitionThreshold { get; set; }

        public int AdvancedSecurityLevelsRequired { get; set; }

        public int FingerNumber { get; set; }

        public TemplateType TemplateType { get; set; }

        public TemplateFVPType TemplateFVPType;

        public int MaxSizeTemplate { get; set; }

        public EnrollmentType EnrollType { get; set; }

        public LatentDetection LatentDetection { get; set; }

        public Coder CoderChoice { get; set; }

        public int DetectModeChoice { get; set; }

        public CompressionAlgorithm CompressAlgo { get; set; }

        public int CompressRate { get; set; }
    }
}
