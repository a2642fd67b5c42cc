/*
 * Adds fingerprint settings to the inherited external-app configuration: device orientation,
 * process type and image file type. Derived configurations add the finger sequences.
 */
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Enumerators;
using Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm;

namespace Pridefen.Mobile.Business.ViewModels.Versions._130.Operations.EForm.Fingerprint
{
    [DataContract]
    public class VellabexFingerprintConfigurationViewModel : VellabexExternalAppConfigurationViewModel
    {
        [DataMember]
        public DeviceOrientation DeviceOrientation {get; set;}

        [DataMember]
        public FingerprintProcessType ProcessType { get; set; }

        [DataMember]
        public FingerprintImageType FileType { get; set; }

        public VellabexFingerprintConfigurationViewModel()
        {
            // ProcessType defaults to its Null member and FileType to WSQ. DeviceOrientation is
            // left at its enum's zero value.
            ProcessType = FingerprintProcessType.Null;
            FileType = FingerprintImageType.WSQ;
        }
    }

}
