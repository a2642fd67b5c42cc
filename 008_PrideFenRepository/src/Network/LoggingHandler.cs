/*
 * A DelegatingHandler that chains onto the handler given to its constructor. An HttpClient built
 * on it routes every request through SendAsync, which awaits the inner handler and hands back that
 * handler's response.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace PrideFen.Repository.Network
{
    public class LoggingHandler : DelegatingHandler
    {
        public LoggingHandler(HttpMessageHandler messageHandler) : base(messageHandler)
        {
        }

        /// <summary>
        /// Passes the request and response through unchanged.
        /// </summary>
        protected override async Task<HttpResponseMessage> SendAsync(
            HttpRequestMessage request,
            CancellationToken cancellationToken)
        {
            var response = await base.SendAsync(request, cancellationToken);

            return response;
        }
    }
}
