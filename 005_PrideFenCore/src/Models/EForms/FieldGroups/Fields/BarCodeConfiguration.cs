using PrideFen.Core.Models.EForms.FieldGroups.Configurations;
using PrideFen.Core.Models.Inputs.Configurations;

namespace PrideFen.Core.Models.EForms.FieldGroups.Fields
{
    /// <summary>
    /// Barcode scanner settings (server VellabexBarCodeConfigurationViewModel): the texts shown
    /// above and below the scan area.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class BarCodeConfiguration : Configuration
    {
        public Orientation DeviceOrientation;
        public string TopHelpText;
        public string BottomHelpText;
    }
}
