/*
 * Shortcut settings that map string keys to integer field ids, with an external app, a separation
 * token and a maximum element count.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm
{
    [DataContract]
    public class VellabexShortcutViewModel
    {
        /// <summary>
        /// Defaults are an empty map, a MaxElements of 1 and an empty token. Deserialization skips
        /// this constructor, so absent members arrive as null or zero instead.
        /// </summary>
        public VellabexShortcutViewModel()
        {
            FieldsToMap = new Dictionary<string, int>();
            MaxElements = 1;
            SeparationToken = string.Empty;
        }

        [DataMember]
        public Dictionary<string, int> FieldsToMap { get; set; }

        [DataMember]
        public VellabexExternalAppViewModel ExternalApp { get; set; }

        [DataMember]
        public string SeparationToken { get; set; }

        [DataMember]
        public int MaxElements { get; set; }
    }
}
