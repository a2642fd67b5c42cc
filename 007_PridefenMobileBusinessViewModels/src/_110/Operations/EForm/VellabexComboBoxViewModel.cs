/*
 * Template field whose choices form a list of combo values; the known type lets the image capture
 * combo subclass serialize where this type is declared.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.Operations.EForm
{
    [KnownType(typeof(VellabexImageCaptureComboBoxViewModel))]
    [DataContract]
    public class VellabexComboBoxViewModel : VellabexTemplateFieldViewModel
    {
        [DataMember]
        public IList<VellabexComboValueViewModel> ComboValues { get; set; }
    }
}
