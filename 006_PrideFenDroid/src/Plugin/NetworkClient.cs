/*
 * Sends GET and POST requests over HttpClient and wraps each outcome in a NetworkResponse instead
 * of throwing. Per-request headers go onto the HttpRequestMessage. The default headers kept in
 * _headers are copied onto a fresh HttpClient for every send. A caught exception becomes a
 * response with status code 0 and the exception message as content, which NetworkResponse reports
 * as an error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace PrideFen.Droid.Plugin
{
    public class NetworkClient : INetworkService
    {
        private readonly Dictionary<string, string> _headers;

        public NetworkClient()
        {
            _headers = new Dictionary<string, string>();
        }

        /// <summary>
        /// Keys already present keep their old value, so replacing a header needs removeAll set to
        /// true, which empties the set first. For example, with Authorization=A stored, adding
        /// Authorization=B leaves A in place unless removeAll is true.
        /// </summary>
        public void AddDefaultHeaders(Dictionary<string, string> headers, bool removeAll = false)
        {
            if (removeAll)
            {
                _headers.Clear();
            }

            foreach (var header in headers)
            {
                if (!_headers.ContainsKey(header.Key))
                {
                    _headers.Add(header.Key, header.Value);
                }
            }
        }

        public Dictionary<string, string> GetAllHeaders()
        {
            // Returns a copy, so changes made to the result never reach the stored headers.
            return new Dictionary<string, string>(_headers);
        }

        public async Task<INetworkResponse> GetAsync(INetworkRequest request)
        {
            try
            {
                HttpRequestMessage requestMessage = new HttpRequestMessage(new HttpMethod(NetworkMethod.GET.ToString()), request.Url);

                if (request.Headers != null && request.Headers.Any())
                {
                    foreach (var header in request.Headers)
                    {
                        // HttpRequestHeaders.Add throws for a header name that belongs on content,
                        // such as Content-Type. The catch below turns that into a status 0
                        // response.
                        requestMessage.Headers.Add(header.Key, header.Value);
                    }
                }

                HttpResponseMessage response = await SendAsync(requestMessage, request.Credentials);

                // Every HTTP status, including 4xx and 5xx, arrives here as a nonzero code and so
                // counts as SUCCESS. Only a thrown exception yields 0.
                return new NetworkResponse(request, (int)response.StatusCode, await response.Content.ReadAsStringAsync());
            }
            catch (Exception ex)
            {
                return new NetworkResponse(request, 0, ex.Message);
            }
        }

        public async Task<INetworkResponse> PostAsync(INetworkRequest request)
        {
            try
            {
                HttpRequestMessage requestMessage = new HttpRequestMessage(new HttpMethod(NetworkMethod.POST.ToString()), request.Url);

                if (request.Headers != null && request.Headers.Any())
                {
                    foreach (var header in request.Headers)
                    {
                        requestMessage.Headers.Add(header.Key, header.Value);
                    }
                }

                // A null or empty body sends no content at all, so no Content-Type header goes out
                // either.
                if (!string.IsNullOrEmpty(request.Content))
                {
                    requestMessage.Content = new StringContent(request.Content, Encoding.UTF8, "application/json");
                }

                HttpResponseMessage response = await SendAsync(requestMessage, request.Credentials);

                return new NetworkResponse(request, (int)response.StatusCode, await response.Content.ReadAsStringAsync());
            }
            catch (Exception ex)
            {
                return new NetworkResponse(request, 0, ex.Message);
            }
        }

        private async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, ICredentials credentials = null)
        {
            Exception exception = null;
            HttpResponseMessage response = null;

            try
            {
                HttpClientHandler httpClientHandler = new HttpClientHandler();

                if (credentials != null)
                {
                    httpClientHandler.Credentials = credentials;
                }

                // A new handler and client are built for each send and disposed afterwards, so the
                // credentials apply to this request only.
                using (HttpClient client = new HttpClient(httpClientHandler))
                {
                    // The TimeSpan argument is in seconds, so this is 60 seconds.
                    client.Timeout = new TimeSpan(0, 0, 60);

                    foreach (var header in _headers)
                    {
                        // When a name is also set on the request message, HttpClient keeps the
                        // message's value, so per-request headers override these defaults.
                        if (!client.DefaultRequestHeaders.Contains(header.Key))
                        {
                            client.DefaultRequestHeaders.Add(header.Key, header.Value);
                        }
                    }

                    response = await client.SendAsync(request);
                }

                return response;
            }
            catch (Exception ex)
            {
                exception = ex;
                // Rethrown so that GetAsync or PostAsync turns it, including a timeout after 60
                // seconds, into a status 0 response.
                throw exception;
            }
        }
    }
}
