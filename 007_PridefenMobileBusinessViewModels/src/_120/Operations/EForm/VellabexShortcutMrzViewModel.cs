/*
 * A shortcut that adds a map from string keys to boolean flags, named FieldsToValidate; the base
 * constructor sets the shared defaults.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.EForm
{
    [DataContract]
    [KnownType(typeof(VellabexShortcutMrzViewModel))]
    public class VellabexShortcutMrzViewModel : VellabexShortcutViewModel
    {
        [DataMember]
        public Dictionary<string,bool> FieldsToValidate { get; set; }
          
    }
}
