/*
 * Records per user, in shared preferences, whether the tutorial was seen, under the key
 * "tutorial_" plus the user id.
 */
using PrideFen.Core.Gateways;
using PrideFen.Core.Services.Interfaces;

namespace PrideFen.Repository
{
    public class ConfigurationsRepository : IConfigurationsGateway
    {
        readonly ISharedPreferencesService _sharedPreferencesService;

        public ConfigurationsRepository(ISharedPreferencesService pSharedPreferencesService)
        {
            _sharedPreferencesService = pSharedPreferencesService;
        }

        public bool NeedTutorial(string pUserId)
        {
            // With no stored flag the default is false, so a tutorial is needed until true is
            // stored.
            return !_sharedPreferencesService.GetBool("tutorial_" + pUserId, false);
        }

        public bool SetTutorialSeen(bool pViewed, string pUserId)
        {
            // Storing false makes NeedTutorial return true again.
            _sharedPreferencesService.PutBool("tutorial_" + pUserId, pViewed);
            return true;
        }
    }
}
