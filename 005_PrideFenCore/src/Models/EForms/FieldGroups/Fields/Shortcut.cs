using System.Collections.Generic;
using Newtonsoft.Json;
using PrideFen.Core.Models.Converters;

namespace PrideFen.Core.Models.EForms.FieldGroups.Fields
{
    /// <summary>
    /// An external app attached to a combo option, with the table that maps what the app reads
    /// (by key) to template field ids. FieldsToValidate and IsValidCheckDigits are used by MRZ
    /// shortcuts only. The server writes both tables as arrays of Key and Value pairs.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class Shortcut
    {
        public ExternalApp ExternalApp;
        [JsonConverter(typeof(DictionaryToKeyValueJsonConverter))]
        public Dictionary<string, int> FieldsToMap = new Dictionary<string, int>();
        [JsonConverter(typeof(DictionaryToKeyValueJsonConverter))]
        public Dictionary<string, bool> FieldsToValidate;
        public bool IsValidCheckDigits;
        public int MaxElements = 1;
        public string SeparationToken = string.Empty;

        public Shortcut()
        {
        }
    }
}
