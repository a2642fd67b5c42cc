/*
 * Synchronous per-user check and update of whether the tutorial is needed or has been seen.
 */
using PrideFen.Core.Models;

namespace PrideFen.Core.Gateways
{
    public interface IConfigurationsGateway
    {
        bool NeedTutorial(string pUserId);
        bool SetTutorialSeen(bool pViewed, string pUserId);
    }
}
