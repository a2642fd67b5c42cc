/*
 * Device data contract covering telephony data, IP address, phone check, app version, language and
 * current environment. Only the IP address and environment calls are asynchronous.
 */
using PrideFen.Core.Models;
using System.Threading.Tasks;

namespace PrideFen.Core.Services.Interfaces
{
    public interface IDeviceDataService
    {
        TelephonyData GetTelephonyData();
        Task<string> GetIpAddress();
        bool IsPhone();
        string GetApplicationVersion();
        string GetLanguage();
        Task<Environment> GetCurrentEnvironment();
    }
}
