/*
 * Describes a shortcut: string keys mapped to int values, the external app involved, a separation
 * token and a maximum element count.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._18.Operations.EForm
{
    //Fields to map e sempre em ordem alfabetica ordenado pela chave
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
            // Defaults to one element and an empty token; FieldsToMap starts as an empty
            // dictionary, and Dictionary does not sort its keys.
            MaxElements = 1;
            SeparationToken = string.Empty;
        }
    }
}
