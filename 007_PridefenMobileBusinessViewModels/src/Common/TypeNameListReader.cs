using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Pridefen.Mobile.Business.ViewModels.Versions.Common
{
    /// <summary>
    /// Reads a JSON list of an abstract kind whose elements name their class in "__type"
    /// ("Class:#Namespace"), as the server writes them. Each class is looked up in the namespace
    /// of TBase.
    /// </summary>
    public static class TypeNameListReader
    {
        /// <summary>
        /// Returns null for a JSON null; an element of no known kind is skipped.
        /// </summary>
        public static List<TBase> ReadList<TBase>(JsonReader reader, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }
            var list = new List<TBase>();
            foreach (var item in JArray.Load(reader))
            {
                var type = typeof(TBase).Assembly.GetType(typeof(TBase).Namespace + "." + ((string)item["__type"] ?? "").Split(':')[0]);
                if (type != null && typeof(TBase).IsAssignableFrom(type))
                {
                    list.Add((TBase)item.ToObject(type, serializer));
                }
            }
            return list;
        }
    }
}
