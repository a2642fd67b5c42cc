/*
 * One selectable combo entry: a numeric id, its display text, an optional shortcut, and a list of
 * field validations tied to that entry.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.EForm
{
    [DataContract]
    public class VellabexComboValueViewModel
    {
        [DataMember]
        public long ValueID { get; set; }
        [DataMember]
        public string Value { get; set; }
        [DataMember]
        public VellabexShortcutViewModel Shortcut { get; set; }
        [DataMember]
        public List<VellabexFieldValidationViewModel> FieldValidationPointer { get; set; }
    }
}
