// Stand-in for the Xam.Plugin.DeviceInfo package (not served here): this machine, reported as an
// Android device.
using System;

namespace Plugin.DeviceInfo.Abstractions
{
    public enum Platform
    {
        Android,
        iOS,
        Windows,
        Unknown
    }

    public interface IDeviceInfo
    {
        Platform Platform { get; }
        string Model { get; }
        string Version { get; }
    }
}

namespace Plugin.DeviceInfo
{
    using Plugin.DeviceInfo.Abstractions;

    public static class CrossDeviceInfo
    {
        private static readonly IDeviceInfo current = new HostDeviceInfo();

        public static IDeviceInfo Current
        {
            get { return current; }
        }
    }

    internal class HostDeviceInfo : IDeviceInfo
    {
        public Platform Platform
        {
            get { return Platform.Android; }
        }

        /// <summary>The machine's name.</summary>
        public string Model
        {
            get { return Environment.MachineName; }
        }

        /// <summary>The operating system's version.</summary>
        public string Version
        {
            get { return Environment.OSVersion.Version.ToString(); }
        }
    }
}
