using PrideFen.Core.Models.EForms.FieldGroups.Configurations;
using PrideFen.Core.Models.Inputs.Configurations;

namespace PrideFen.Core.Models.EForms.FieldGroups.Fields
{
    /// <summary>
    /// Camera settings of the image capture app (server VellabexImageCaptureConfigurationViewModel).
    /// A zero MaxHeightResolution or MaxWidthResolution means no resizing.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class ImageCaptureConfiguration : Configuration
    {
        public Orientation DeviceOrientation;
        public string HelpText;
        public bool AutoFocus;
        public bool Flash;
        public ImageColor Color;
        public int MaxHeightResolution;
        public int MaxWidthResolution;

        /// <summary>
        /// JPEG quality from 1 to 100; any other value means the default.
        /// </summary>
        public int Compression;
    }
}
