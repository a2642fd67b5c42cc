/*
 * Bar-code capture settings as a kind of external-app configuration: a device orientation plus
 * help text for the top and the bottom, all serialized as data members.
 */
using Pridefen.Mobile.Business.ViewModels.Enumerators;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm
{
    [DataContract]
    public class VellabexBarCodeConfigurationViewModel : VellabexExternalAppConfigurationViewModel
    {
        #region Constructors

        public VellabexBarCodeConfigurationViewModel()
        {
            // Both help texts start as empty strings rather than null, so a fresh instance
            // serializes them as "".
            TopHelpText = BottomHelpText = string.Empty;
        }

        #endregion Constructors

        #region Data Members

        [DataMember]
        public DeviceOrientation DeviceOrientation { get; set; }

        [DataMember]
        public string TopHelpText { get; set; }

        [DataMember]
        public string BottomHelpText { get; set; }

        #endregion Data Members
    }
}
