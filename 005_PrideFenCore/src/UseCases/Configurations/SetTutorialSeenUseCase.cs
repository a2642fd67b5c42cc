/*
 * Records whether the current user has seen the tutorial. The user is fetched first because the
 * configurations gateway call needs its Id. The request's WasSeen flag is then stored for that Id,
 * and the gateway's boolean result is wrapped in a TutorialSeenResponse.
 */
using System.Threading.Tasks;
using PrideFen.Core.Gateways;
using PrideFen.Core.Models;
using PrideFen.Core.UseCases.Configurations.Model;

namespace PrideFen.Core.UseCases.Configurations
{
    public class SetTutorialSeenUseCase : IUseCase<TutorialSeenRequest, TutorialSeenResponse>
    {
        readonly IConfigurationsGateway _configurationsGateway;
        readonly IUserGateway _userGateway;

        public SetTutorialSeenUseCase(IUserGateway pUserGateway, IConfigurationsGateway pConfigurationsGateway)
        {
            _userGateway = pUserGateway;
            _configurationsGateway = pConfigurationsGateway;
        }

		public async Task<TutorialSeenResponse> ExecuteAsync(TutorialSeenRequest pRequest)
        {
			User user = await _userGateway.GetUser();
			return new TutorialSeenResponse(_configurationsGateway.SetTutorialSeen(pRequest.WasSeen, user.Id));
        }
    }
}
