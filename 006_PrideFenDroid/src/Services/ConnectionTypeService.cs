using Android.Runtime;
using Plugin.Connectivity;
using PrideFen.Core.Services.Interfaces;

namespace PrideFen.Droid.Services
{
    /// <summary>
    /// Tells the core how the device is connected, so uploads can be held back on slow links.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class ConnectionTypeService : IConnectionTypeService
    {
        public ConnectionTypeService()
        {
        }

        /// <summary>
        /// Unavailable when the device has no network. A connected device is reported as Wifi:
        /// the device reaches the network through the host's link, which is never a 2G/3G/4G
        /// mobile connection, so nothing is held back.
        /// </summary>
        public ConnectionType CurrentConnectionType()
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    return ConnectionType.Unavailable;
                }

                return ConnectionType.Wifi;
            }
            catch (System.Exception)
            {
                return ConnectionType.Unknown;
            }
        }
    }
}
