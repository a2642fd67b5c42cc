/*
 * Shortcut settings: FieldsToMap maps string keys to integer field ids, plus an ExternalApp, a
 * SeparationToken and MaxElements. The constructor starts with an empty map, MaxElements 1 and an
 * empty token, so none of these is null or zero unless set that way.
 */
using Pridefen.Mobile.Business.ViewModels.Versions._122.DomainEntities;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.Operations.EForm
{
    [DataContract]
    public class VellabexShortcutViewModel
    {
        [DataMember]
        public Dictionary<string, int> FieldsToMap { get; set; }

        [DataMember]
        public VellabexExternalAppViewModel ExternalApp { get; set; }

        [DataMember]
        public string SeparationToken { get; set; }

        [DataMember]
        public int MaxElements { get; set; }

        public VellabexShortcutViewModel()
        {
            FieldsToMap = new Dictionary<string, int>();
            this.MaxElements = 1;
            this.SeparationToken = string.Empty;
        }
    }
}
