/*
 * Maps string keys to field ids for an external app, with a separation token and an element limit.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._16.Operations.EForm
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

        /// <summary>
        /// Starts with an empty map, MaxElements 1 and an empty token; ExternalApp stays null.
        /// </summary>
        public VellabexShortcutViewModel()
        {
            FieldsToMap = new Dictionary<string, int>();
            MaxElements = 1;
            SeparationToken = string.Empty;
        }
    }
}
