/*
 * Groups a list of finger steps, kept in list order, with an informational message.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._130.Operations.EForm.Fingerprint
{
    [DataContract]
    public class FingerSequenceStepsViewModel
    {
        [DataMember]
        public List<FingerStepViewModel> FingerSteps { get; set; }

        [DataMember]
        public string InfoMessage { get; set; }

        public FingerSequenceStepsViewModel()
        {
            // Starts with an empty list, so steps can be added without a null check. InfoMessage
            // stays null until set.
            FingerSteps = new List<FingerStepViewModel>();
        }
    }

}
