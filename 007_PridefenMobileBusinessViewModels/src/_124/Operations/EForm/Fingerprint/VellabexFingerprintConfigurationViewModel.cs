/*
 * Adds fingerprint capture settings to the inherited external-app configuration: device
 * orientation, which fingers to scan, the process type and the image file type.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Enumerators;
using Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm;

namespace Pridefen.Mobile.Business.ViewModels.Versions._124.Operations.EForm.Fingerprint
{
    [DataContract]
    public class VellabexFingerprintConfigurationViewModel : VellabexExternalAppConfigurationViewModel
    {
        [DataMember]
        public DeviceOrientation DeviceOrientation { get; set; }
        [DataMember]
        public List<string> FingersToScan { get; set; }

        [DataMember] public FingerprintProcessType ProcessType { get; set; }
        [DataMember]
        public FingerprintImageType FileType { get; set; }

        public VellabexFingerprintConfigurationViewModel()
        {
            // FingersToScan starts as null rather than as an empty list, so readers must handle
            // null. ProcessType starts at its Null member and FileType at WSQ. DeviceOrientation
            // is not set and keeps its enum's zero value.
            FingersToScan = null;
            ProcessType = FingerprintProcessType.Null;
            FileType = FingerprintImageType.WSQ;
        }
    }

}
