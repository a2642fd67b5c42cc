// Stand-in for the Xam.Plugin.Connectivity package (not served here): the device's network switch,
// connected at start and set by the device program through SetConnected.
using System;
using Plugin.Connectivity.Abstractions;

namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        private static readonly DeviceConnectivity current = new DeviceConnectivity();

        public static IConnectivity Current
        {
            get { return current; }
        }

        /// <summary>Sets the network state; ConnectivityChanged is raised only when it changes.</summary>
        public static void SetConnected(bool isConnected)
        {
            current.SetConnected(isConnected);
        }
    }

    internal class DeviceConnectivity : IConnectivity
    {
        private readonly object gate = new object();
        private bool isConnected = true;

        public bool IsConnected
        {
            get
            {
                lock (gate)
                {
                    return isConnected;
                }
            }
        }

        public event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;

        public void SetConnected(bool value)
        {
            lock (gate)
            {
                if (isConnected == value)
                {
                    return;
                }
                isConnected = value;
            }
            EventHandler<ConnectivityChangedEventArgs> handler = ConnectivityChanged;
            if (handler != null)
            {
                handler(this, new ConnectivityChangedEventArgs(value));
            }
        }
    }
}
