using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Enumerators;

namespace Pridefen.Mobile.Business.ViewModels.Versions._16.Operations.EForm
{
    /// <summary>
    /// Settings passed to the barcode reader app.
    /// </summary>
    [DataContract]
    public class VellabexBarCodeConfigurationViewModel : VellabexExternalAppConfigurationViewModel
    {
        [DataMember]
        public DeviceOrientation DeviceOrientation { get; set; }

        /// <summary>
        /// Texto que aparece no topo do app
        /// </summary>
        [DataMember]
        public string TopHelpText { get; set; }

        /// <summary>
        /// Texto que aparece na parte inferior do app
        /// </summary>
        [DataMember]
        public string BottomHelpText { get; set; }

        public VellabexBarCodeConfigurationViewModel()
        {
            // Both help texts start empty rather than null, so the app can show them without a
            // null check.
            TopHelpText = BottomHelpText = string.Empty;
        }
    }
}
