/*
 * Holds everything NetworkClient needs for one call and folds the query collection into Url at
 * construction, so the URL is final once the object exists.
 */
using PrideFen.Droid.Plugin;
using System.Collections.Generic;
using System.Net;

namespace PrideFen.Droid.Plugin
{
    public class NetworkRequest : INetworkRequest
    {
        public NetworkMethod Method { get; set; }

        public string Url { get; set; }

        public System.Collections.Specialized.NameValueCollection Query { get; set; }

        public Dictionary<string, string> Headers { get; set; }

        public string Content { get; set; }

        public ICredentials Credentials { get; set; }

        public NetworkRequest(string url, NetworkMethod method = NetworkMethod.NONE, System.Collections.Specialized.NameValueCollection query = null, Dictionary<string, string> headerParameters = null, string json = null)
        {
            Method = method;
            Url = url;
            Query = query;
            Headers = headerParameters;
            Content = json;

            // Only the constructor merges Query; setting Query later leaves Url unchanged.
            AddQueryToUrl();
        }

        private void AddQueryToUrl()
        {
            // A null or empty query leaves Url exactly as it was passed.
            if (Query != null && Query.Count > 0)
            {
                Url = NetworkHelper.BuildUri(Url, Query);
            }
        }
    }
}
