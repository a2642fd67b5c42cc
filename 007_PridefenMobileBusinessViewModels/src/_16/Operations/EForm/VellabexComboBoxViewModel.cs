/*
 * A template field offering a list of combo values; the image-capture combo subclass is registered
 * as a known type.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._16.Operations.EForm
{
    [KnownType(typeof(VellabexImageCaptureComboBoxViewModel))]
    [DataContract]
    public class VellabexComboBoxViewModel : VellabexTemplateFieldViewModel
    {
        [DataMember]
        public IList<VellabexComboValueViewModel> ComboValues { get; set; }
    }
}
