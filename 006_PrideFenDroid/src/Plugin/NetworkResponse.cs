/*
 * Holds the request, status code and body of one network call, and derives Status from the code.
 */
using PrideFen.Droid.Plugin;

namespace PrideFen.Droid.Plugin
{
    public class NetworkResponse : INetworkResponse
    {
        public INetworkRequest Request { get; set; }

        public int StatusCode { get; set; }

        public NetworkStatus Status
        {
            get
            {
                // Any nonzero code counts as SUCCESS, so 404 or 500 do too. Zero means ERROR; it
                // is the code NetworkClient uses for a thrown exception and the one the
                // request-only constructor sets.
                return StatusCode != 0 ? NetworkStatus.SUCCESS : NetworkStatus.ERROR;
            }
        }

        public string Content { get; set; }

        public NetworkResponse()
        {

        }

        public NetworkResponse(INetworkRequest request) : this(request, 0, null)
        {

        }

        public NetworkResponse(INetworkRequest request, int statusCode) : this(request, statusCode, null)
        {

        }

        public NetworkResponse(INetworkRequest request, int statusCode, string content)
        {
            Request = request;
            StatusCode = statusCode;
            Content = content;
        }
    }
}
