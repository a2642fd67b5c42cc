/*
 * Adds a map from string keys to booleans to the shortcut settings. Its KnownType entry names this
 * class itself.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.EForm
{
    [DataContract]
    [KnownType(typeof(VellabexShortcutMrzViewModel))]
    public class VellabexShortcutMrzViewModel : VellabexShortcutViewModel
    {
        [DataMember]
        public Dictionary<string, bool> FieldsToValidate { get; set; }
    }
}
