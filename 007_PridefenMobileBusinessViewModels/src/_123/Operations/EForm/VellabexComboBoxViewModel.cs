/*
 * Template field offering a list of combo values. Its known-type attributes let data-contract
 * serialization carry its two derived field kinds wherever this base type is declared.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm
{
    [DataContract]
    [KnownType(typeof(VellabexShortcutMrzViewModel))]
    [KnownType(typeof(VellabexImageCaptureComboBoxViewModel))]
    public class VellabexComboBoxViewModel : VellabexTemplateFieldViewModel
    {
        #region Data Members

        [DataMember]
        public IList<VellabexComboValueViewModel> ComboValues { get; set; }

        #endregion Data Members

    }
}
