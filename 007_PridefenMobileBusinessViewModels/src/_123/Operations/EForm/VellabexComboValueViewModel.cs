/*
 * One selectable entry of a combo box: an id and text, an optional shortcut, the field validations
 * tied to the entry and the fields it affects.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm
{
    [DataContract]
    public class VellabexComboValueViewModel
    {
        #region Data Members

        [DataMember]
        public long ValueID { get; set; }

        [DataMember]
        public string Value { get; set; }

        [DataMember]
        public VellabexShortcutViewModel Shortcut { get; set; }

        /// <summary>
        /// Typed by the validation base class, whose known types cover the derived entries.
        /// </summary>
        [DataMember]
        public List<VellabexFieldValidationViewModel> FieldValidationPointer { get; set; }

        [DataMember]
        public List<VellabexComboValueAffectedFieldViewModel> AffectedFields { get; set; }

        #endregion Data Members
    }
}
