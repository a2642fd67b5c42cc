/*
 * Shortcut variant that adds a string-keyed map of booleans for fields to validate and a
 * check-digit flag. Its KnownType entry names the class itself and admits no other type.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm
{
    [DataContract]
    [KnownType(typeof(VellabexShortcutMrzViewModel))]
    public class VellabexShortcutMrzViewModel : VellabexShortcutViewModel
    {
        [DataMember]
        public Dictionary<string, bool> FieldsToValidate { get; set; }

        [DataMember]
        public bool IsValidCheckDigits { get; set; }
    }
}
