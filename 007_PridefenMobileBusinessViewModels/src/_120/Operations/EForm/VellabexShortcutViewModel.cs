/*
 * A shortcut that maps string keys to integer field ids, links an external app, and carries a
 * separation token and a maximum element count.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.EForm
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
            // Defaults are an empty map, a maximum of one element and an empty token; ExternalApp
            // stays null.
            FieldsToMap = new Dictionary<string, int>();
            MaxElements = 1;
            SeparationToken = string.Empty;
        }
    }
}
