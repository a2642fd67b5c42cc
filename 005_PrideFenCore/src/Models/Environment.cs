/*
 * The environment the app runs in: app version, environment type, version, platform and a string
 * dictionary of extra values.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using PrideFen.Core.Models.Converters;

namespace PrideFen.Core.Models
{
    [Preserve(AllMembers = true)]
    public class Environment
    {
        /// <summary>
        /// JsonIgnore keeps ID out of the JSON, so it stays 0 after deserialization unless set in
        /// code.
        /// </summary>
        [JsonIgnore]
        public int ID;
        public string AppVersion { get; set; }
        /// <summary>
        /// The initializer runs for both constructors; the full constructor then overwrites Type.
        /// </summary>
        public EnviromentType Type = EnviromentType.Mobile;
        public string Version;
        public string Platform;
        /// <summary>
        /// The dictionary is read and written through DictionaryToKeyValueJsonConverter instead of
        /// as a plain JSON object.
        /// </summary>
        [JsonConverter(typeof(DictionaryToKeyValueJsonConverter))]
        public Dictionary<string, string> Miscellaneous;

        public Environment(string appVersion, int iD, EnviromentType type, string version, string platform, Dictionary<string, string> miscellaneous)
        {
            AppVersion = appVersion;
            ID = iD;
            Type = type;
            Version = version;
            Platform = platform;
            Miscellaneous = miscellaneous;
        }

        public Environment()
        {
        }
    }
}
