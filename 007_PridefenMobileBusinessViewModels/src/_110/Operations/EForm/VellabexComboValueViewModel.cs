/*
 * One combo entry: a numeric id, its text, an optional shortcut, and a list of field validations
 * the entry points to.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.Operations.EForm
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

        /// <summary>
        /// The list may be null or empty; nothing here creates it.
        /// </summary>
        [DataMember]
        public List<VellabexFieldValidationViewModel> FieldValidationPointer { get; set; }
    }
}
