using System.Collections.Generic;
using Newtonsoft.Json;
using PrideFen.Core.Models.Converters;

namespace PrideFenWebServices.Models.Error
{
    /// <summary>
    /// A refusal that carries extra information, such as the helpdesk number ("HelpdeskNumber").
    /// </summary>
    public class InfoApiError
    {
        public string Message { get; set; }

        [JsonConverter(typeof(DictionaryToKeyValueJsonConverter))]
        public Dictionary<string, string> ExtraInfo { get; set; }
    }
}
