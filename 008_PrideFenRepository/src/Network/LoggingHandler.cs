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
        /// Passes the request and response through unchanged; the content reads have no effect on
        /// either.
        /// </summary>
        protected override async Task<HttpResponseMessage> SendAsync(
            HttpRequestMessage request,
            CancellationToken cancellationToken)
        {
            var ignored = request.Content;
            var response = await base.SendAsync(request, cancellationToken);
            var ignored2 = response.Content;

            return response;
        }
    }
}
