/*
 * Builds the app context once and serves it from the in-memory cache after that. GetContextAsync
 * checks the cache for a ContextResponse. If none is there, LoadConfigurationsAsync reads the
 * environment from the device service, stamps it with the application version and stores it. The
 * method then returns whatever is cached under that type's key.
 */
using System;
using System.Threading.Tasks;
namespace PrideFen.Repository
{
    using Core.Gateways;
    using Core.Gateways.Models.Enviroment;
    using Core.Models;
    using Core.Services.Interfaces;
    using Memory;

    public class ContextRepository : IContextGateway

    {
        readonly IDeviceDataService _devicePlugin;
        readonly IMemoryPlugin _memoryPlugin;
      
        public ContextRepository(IMemoryPlugin pMemoryPlugin, IDeviceDataService pDevicePlugin)
        {
            _devicePlugin = pDevicePlugin;
            _memoryPlugin = pMemoryPlugin;
        }
        public async Task<ContextResponse> GetContextAsync()
        {
            if (!_memoryPlugin.Contains<ContextResponse>())
            {
                await LoadConfigurationsAsync();
            }

            return _memoryPlugin.Get<ContextResponse>();
        }

        private async Task<bool> LoadConfigurationsAsync()
        {
            var environment = await _devicePlugin.GetCurrentEnvironment();

            environment.AppVersion = _devicePlugin.GetApplicationVersion();

            var contextresponse = new ContextResponse(environment);

            // Stores the response under its type key with replace set to true. If two first calls
            // overlap, both load, and the later write overwrites the earlier one instead of being
            // dropped.
            _memoryPlugin.Set(contextresponse, true);

            return true;
        }
    }
}
