/*
 * One finger in a capture sequence: which finger it is, whether it is required, and whether it is
 * marked as missed.
 */
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Enumerators;

namespace Pridefen.Mobile.Business.ViewModels.Versions._130.Operations.EForm.Fingerprint
{
    [DataContract]
    public class FingerStepViewModel
    {
        [DataMember]
        public FingerType FingerType { get; set; }

        [DataMember]
        public bool Mandatory { get; set; }

        [DataMember]
        public bool IsMissed { get; set; }

        public FingerStepViewModel()
        {
            // Both flags are set to false, the same as the bool default. FingerType keeps its
            // enum's zero value.
            Mandatory = false;
            IsMissed = false;
        }
    }
}
