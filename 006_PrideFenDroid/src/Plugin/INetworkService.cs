/*
 * Types for a small HTTP-style network layer. A request carries a method, URL, query, headers,
 * body text and credentials. A response pairs its request with a status code, a success or error
 * status and body text. The service sends GET and POST requests asynchronously and manages default
 * headers.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Threading.Tasks;

namespace PrideFen.Droid.Plugin
{
    public enum NetworkMethod { NONE, GET, POST, PUT, DELETE, HEAD }

    public interface INetworkRequest
    {
        NetworkMethod Method { get; set; }
        string Url { get; set; }
        NameValueCollection Query { get; set; }
        Dictionary<string, string> Headers { get; set; }
        string Content { get; set; }
        ICredentials Credentials { get; set; }
    }

    public enum NetworkStatus { SUCCESS, ERROR }

    public interface INetworkResponse
    {
        INetworkRequest Request { get; set; }
        int StatusCode { get; set; }
        NetworkStatus Status { get; }
        string Content { get; set; }
    }

    public interface INetworkService
    {
        Task<INetworkResponse> GetAsync(INetworkRequest request);

        Task<INetworkResponse> PostAsync(INetworkRequest request);

        void AddDefaultHeaders(Dictionary<string, string> headers, bool removeAll);

        Dictionary<string, string> GetAllHeaders();
    }
}
