/*
 * A shortcut that adds a map from string keys to booleans. The map is null until assigned, while
 * the base constructor still sets the base defaults.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.Operations.EForm
{
    [DataContract]
    [KnownType(typeof(VellabexShortcutMrzViewModel))]
    public class VellabexShortcutMrzViewModel : VellabexShortcutViewModel
    {
        [DataMember]
        public Dictionary<string, bool> FieldsToValidate { get; set; }
    }
}
