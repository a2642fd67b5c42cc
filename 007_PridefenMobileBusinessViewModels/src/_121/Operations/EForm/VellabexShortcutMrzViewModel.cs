/*
 * A shortcut that adds a map from string keys to flags saying which fields to validate. Unlike the
 * base field map, this dictionary is not initialized.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.EForm
{
    [DataContract]
    [KnownType(typeof(VellabexShortcutMrzViewModel))]
    public class VellabexShortcutMrzViewModel : VellabexShortcutViewModel
    {
        [DataMember]
        public Dictionary<string,bool> FieldsToValidate { get; set; }
    }
}
