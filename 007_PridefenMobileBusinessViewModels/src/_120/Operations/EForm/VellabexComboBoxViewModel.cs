/*
 * A template field that offers a list of combo values; KnownType lets the image-capture subtype be
 * serialized where this type is declared.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.EForm
{
    [DataContract]
    [KnownType(typeof(VellabexImageCaptureComboBoxViewModel))]
    public class VellabexComboBoxViewModel : VellabexTemplateFieldViewModel
    {
        [DataMember]
        public IList<VellabexComboValueViewModel> ComboValues { get; set; }
    }
}
