// Stand-in for the app's backend: JSON on the wire. Requests are read leniently (names matched
// without regard to case, nested objects searched, extra members ignored); replies are written
// the way the WCF services wrote them (dates as "\/Date(ms)\/").
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PrideFen.Server
{
    public static class Wire
    {
        public const string AuthPath = "/VellabexAuthService.svc/json";
        public const string ServicePath = "/MobileService.svc/json";

        public static readonly JsonSerializerSettings WriteSettings = new JsonSerializerSettings
        {
            DateFormatHandling = DateFormatHandling.MicrosoftDateFormat,
            DateTimeZoneHandling = DateTimeZoneHandling.Utc,
            Formatting = Formatting.None
        };

        public static readonly JsonSerializerSettings ReadSettings = new JsonSerializerSettings
        {
            DateParseHandling = DateParseHandling.None,
            DateTimeZoneHandling = DateTimeZoneHandling.Utc,
            MissingMemberHandling = MissingMemberHandling.Ignore
        };

        private static readonly Regex MsDate = new Regex(@"Date\((-?\d+)([+-]\d{4})?\)");

        /// <summary>
        /// The scheme, host and port the request came to: every URL the server hands out starts
        /// with it, so the client always comes back to the address it used.
        /// </summary>
        public static string Base(HttpContext pContext)
        {
            return pContext.Request.Scheme + "://" + pContext.Request.Host.Value;
        }

        public static string Service(HttpContext pContext, string pPath)
        {
            return Base(pContext) + ServicePath + pPath;
        }

        public static JObject EndPoint(string pUrl)
        {
            return new JObject
            {
                ["Url"] = pUrl,
                ["UseSSL"] = pUrl.StartsWith("https:", StringComparison.OrdinalIgnoreCase),
                ["AuthType"] = 0,
                ["CreationDate"] = DateTime.UtcNow
            };
        }

        public static JToken Parse(string pText)
        {
            using (var reader = new JsonTextReader(new StringReader(pText)) { DateParseHandling = DateParseHandling.None })
            {
                return JToken.ReadFrom(reader);
            }
        }

        /// <summary>
        /// The body as JSON: an empty body gives an empty object, a body that is not JSON gives
        /// null.
        /// </summary>
        public static async Task<JToken> ReadBody(HttpRequest pRequest)
        {
            string text;
            using (var reader = new StreamReader(pRequest.Body, Encoding.UTF8))
            {
                text = await reader.ReadToEndAsync();
            }
            if (string.IsNullOrWhiteSpace(text))
            {
                return new JObject();
            }
            try
            {
                return Parse(text);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        /// <summary>
        /// The first member with one of the names, looked for breadth first from the root (so a
        /// top-level member wins over a nested one), names compared without regard to case. The
        /// names are tried in the order given within each object.
        /// </summary>
        public static JToken Find(JToken pRoot, params string[] pNames)
        {
            return FindWhere(pRoot, pName => pNames.Any(n => string.Equals(n, pName, StringComparison.OrdinalIgnoreCase)), pNames);
        }

        public static JToken FindPrefix(JToken pRoot, string pPrefix)
        {
            return FindWhere(pRoot, pName => pName.StartsWith(pPrefix, StringComparison.OrdinalIgnoreCase), null);
        }

        private static JToken FindWhere(JToken pRoot, Func<string, bool> pMatch, string[] pOrder)
        {
            if (pRoot == null)
            {
                return null;
            }
            var queue = new Queue<JToken>();
            queue.Enqueue(pRoot);
            while (queue.Count > 0)
            {
                JToken token = queue.Dequeue();
                var obj = token as JObject;
                if (obj != null)
                {
                    var matches = obj.Properties().Where(p => pMatch(p.Name)).ToList();
                    if (matches.Count > 0)
                    {
                        if (pOrder != null)
                        {
                            matches = matches.OrderBy(p => Array.FindIndex(pOrder, n => string.Equals(n, p.Name, StringComparison.OrdinalIgnoreCase))).ToList();
                        }
                        return matches[0].Value;
                    }
                    foreach (var property in obj.Properties())
                    {
                        if (property.Value is JContainer)
                        {
                            queue.Enqueue(property.Value);
                        }
                    }
                }
                var array = token as JArray;
                if (array != null)
                {
                    foreach (var item in array)
                    {
                        if (item is JContainer)
                        {
                            queue.Enqueue(item);
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// A member of this object only (no nested search), name compared without regard to case.
        /// </summary>
        public static JToken Member(JToken pObject, params string[] pNames)
        {
            var obj = pObject as JObject;
            if (obj == null)
            {
                return null;
            }
            foreach (string name in pNames)
            {
                var property = obj.Properties().FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
                if (property != null)
                {
                    return property.Value;
                }
            }
            return null;
        }

        public static string Str(JToken pToken)
        {
            if (pToken == null || pToken.Type == JTokenType.Null || pToken.Type == JTokenType.Undefined)
            {
                return null;
            }
            if (pToken is JValue)
            {
                return Convert.ToString(((JValue)pToken).Value, CultureInfo.InvariantCulture);
            }
            return pToken.ToString(Formatting.None);
        }

        /// <summary>
        /// A list of strings from an array, a single value, or null (an empty list).
        /// </summary>
        public static List<string> Strings(JToken pToken)
        {
            var result = new List<string>();
            if (pToken == null || pToken.Type == JTokenType.Null)
            {
                return result;
            }
            var array = pToken as JArray;
            if (array != null)
            {
                foreach (var item in array)
                {
                    string text = Str(item);
                    if (text != null)
                    {
                        result.Add(text);
                    }
                }
                return result;
            }
            string single = Str(pToken);
            if (single != null)
            {
                result.Add(single);
            }
            return result;
        }

        public static List<int> Ints(JToken pToken)
        {
            var result = new List<int>();
            foreach (string text in Strings(pToken))
            {
                int value;
                if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                {
                    result.Add(value);
                }
            }
            return result;
        }

        /// <summary>
        /// A date given as "\/Date(ms+zzzz)\/", as ISO 8601, or as dd/MM/yyyy [HH:mm:ss]; in UTC.
        /// </summary>
        public static DateTime? Date(JToken pToken)
        {
            if (pToken == null || pToken.Type == JTokenType.Null)
            {
                return null;
            }
            if (pToken.Type == JTokenType.Date)
            {
                return ((DateTime)pToken).ToUniversalTime();
            }
            return Date(Str(pToken));
        }

        public static DateTime? Date(string pText)
        {
            if (string.IsNullOrWhiteSpace(pText))
            {
                return null;
            }
            Match match = MsDate.Match(pText);
            if (match.Success)
            {
                long ms = long.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
                return DateTimeOffset.FromUnixTimeMilliseconds(ms).UtcDateTime;
            }
            DateTime parsed;
            string[] formats = { "dd/MM/yyyy HH:mm:ss", "dd/MM/yyyy HH:mm", "dd/MM/yyyy", "dd-MM-yyyy", "yyyy-MM-dd" };
            if (DateTime.TryParseExact(pText.Trim(), formats, CultureInfo.InvariantCulture,
                    DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out parsed))
            {
                return parsed;
            }
            if (DateTime.TryParse(pText, CultureInfo.InvariantCulture,
                    DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out parsed))
            {
                return parsed;
            }
            return null;
        }

        public static string Serialize(object pValue)
        {
            return JsonConvert.SerializeObject(pValue, WriteSettings);
        }

        public static Task Send(HttpContext pContext, object pValue, int pStatus = 200)
        {
            return SendText(pContext, Serialize(pValue), pStatus);
        }

        public static Task SendText(HttpContext pContext, string pBody, int pStatus = 200, string pContentType = "application/json; charset=utf-8")
        {
            pContext.Response.StatusCode = pStatus;
            pContext.Response.ContentType = pContentType;
            return pContext.Response.WriteAsync(pBody, Encoding.UTF8);
        }

        /// <summary>
        /// The ApiError shape the client shows: {"Message": ..}.
        /// </summary>
        public static Task Error(HttpContext pContext, int pStatus, string pMessage)
        {
            return Send(pContext, new JObject { ["Message"] = pMessage, ["InternalMessage"] = null }, pStatus);
        }

        public static string Route(HttpContext pContext, string pName)
        {
            object value;
            if (pContext.Request.RouteValues.TryGetValue(pName, out value) && value != null)
            {
                return Uri.UnescapeDataString(value.ToString());
            }
            return null;
        }
    }
}
