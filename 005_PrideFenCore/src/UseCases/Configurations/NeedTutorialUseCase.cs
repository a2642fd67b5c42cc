/*
 * Answers whether the current user needs the tutorial. It first awaits the user gateway for the
 * current user, then passes that user's Id to the configurations gateway in a synchronous call and
 * wraps the returned flag in a NeedTutorialResponse.
 */
using System.Threading.Tasks;
using PrideFen.Core.Gateways;
using PrideFen.Core.Models;
using PrideFen.Core.UseCases.Configurations.Model;

namespace PrideFen.Core.UseCases.Configurations
{
    public class NeedTutorialUseCase : IUseCase<NeedTutorialResponse>
    {
        readonly IConfigurationsGateway _configurationsGateway;
		readonly IUserGateway _userGateway;

		public NeedTutorialUseCase (IConfigurationsGateway pConfigurationsGateway, IUserGateway pUserGateway)
		{
			_configurationsGateway = pConfigurationsGateway;
			_userGateway = pUserGateway;
		}

        public async Task<NeedTutorialResponse> ExecuteAsync()
        {
            User user = await _userGateway.GetUser();
			return new NeedTutorialResponse(_configurationsGateway.NeedTutorial(user.Id));
        }
    }
}
