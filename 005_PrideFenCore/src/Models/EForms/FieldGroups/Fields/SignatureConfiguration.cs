using PrideFen.Core.Models.EForms.FieldGroups.Configurations;

namespace PrideFen.Core.Models.EForms.FieldGroups.Fields
{
    /// <summary>
    /// Signature pad settings (server VellabexSignatureConfigurationViewModel). The server sends
    /// SignColor and StrokeWidth as numbers; they are kept as text and parsed where used.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class SignatureConfiguration : Configuration
    {
        public string HelpText;
        public string SignColor;
        public string StrokeWidth;
    }
}
