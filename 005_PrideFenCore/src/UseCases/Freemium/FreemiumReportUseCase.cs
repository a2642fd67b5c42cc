/*
 * Sends a report about an e-form submission: it looks up the current user, combines that user's
 * email with the caller's e-form fields and end point, and passes the combined report to the
 * freemium gateway, wrapping what the gateway returns.
 */
using System.Threading.Tasks;
using PrideFen.Core.Gateways;
using PrideFen.Core.Gateways.Models.Freemium;
using PrideFen.Core.UseCases.Freemium.Models;

namespace PrideFen.Core.UseCases.Freemium
{
    public class FreemiumReportUseCase : IUseCase<FreemiumReportRequest, FreemiumReportResponse>
    {
        private readonly IFreemiumGateway _freemiumGateway;
        private readonly IUserGateway _userGateway;
        

        public FreemiumReportUseCase(IFreemiumGateway pFreemiumGateway, IUserGateway pUserGateway)
        {
            _freemiumGateway = pFreemiumGateway;
            _userGateway = pUserGateway;
        }

        public async Task<FreemiumReportResponse> ExecuteAsync(FreemiumReportRequest pRequest)
        {
            // Fetched first because the report carries the user's Email.
            var user = await _userGateway.GetUser();

            var requestReport = new ReportRequest(pRequest.EformId, pRequest.EformDescription, 
                pRequest.IntentAppSent, pRequest.SuccessOrErrorStatus, user.Email, pRequest.EndPoint)
            ;

            var response = await _freemiumGateway.SendReportAsync(requestReport);

            return new FreemiumReportResponse(response);
        }
    }
}
