/*
 * Static helpers that append query pairs to a URL and convert objects to and from JSON with
 * Newtonsoft.Json.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Specialized;

namespace PrideFen.Droid.Plugin
{
    public class NetworkHelper
    {
        /// <summary>
        /// Appends each key=value pair to any query root already has; keys and values are
        /// URL encoded.
        /// </summary>
        public static string BuildUri(string root, NameValueCollection query)
        {
            var uri_builder = new UriBuilder(root);

            foreach (var item in query.AllKeys)
            {
                // A key with several values is written once, with its values joined by commas as
                // the NameValueCollection indexer returns them.
                var s = Uri.EscapeDataString(item ?? string.Empty) + "=" + Uri.EscapeDataString(query[item] ?? string.Empty);

                // UriBuilder.Query returns a leading '?', so it is stripped before appending, and
                // the setter adds one back. For example, a root with query a=1 plus the pair b=2
                // ends with query a=1&b=2.
                if (uri_builder.Query != null && uri_builder.Query.Length > 1)
                {
                    uri_builder.Query = uri_builder.Query.Substring(1) + "&" + s;
                }
                else
                {
                    uri_builder.Query = s;
                }
            }

            return uri_builder.Uri.ToString();
        }

        public static string SerializeObject<T>(T data) where T : class
        {
            // A null object becomes an empty string rather than the JSON text null.
            return data != null ? JsonConvert.SerializeObject(data) : string.Empty;
        }

        public static T DeserializeObject<T>(string data) where T : class
        {
            return JsonConvert.DeserializeObject<T>(data);
        }
    }
}
