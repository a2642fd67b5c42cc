namespace PrideFen.Droid.Services
{
    using global::Android.App;
    using global::Android.Content;
    using global::Android.Content.Res;
    using global::Android.Net.Wifi;
    using global::Android.Telephony;
    using Newtonsoft.Json;
    using global::Plugin.DeviceInfo;
    using global::Plugin.DeviceInfo.Abstractions;
    using PrideFen.Core;
    using PrideFen.Core.Models;
    using PrideFen.Core.Services.Interfaces;
    using PrideFen.Droid.Plugin;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Net;
    using System.Threading.Tasks;
    using Java.Net;
    using Java.Util;

    [Preserve(AllMembers = true)]
    public class DeviceDataService : IDeviceDataService
    {
        public DeviceDataService()
        {
        }

        /// <summary>
        /// Fills the fields one at a time. If the service lookup or any property read throws, the
        /// catch returns whatever was set before the failure, so callers can get an object with
        /// some or all fields null.
        /// </summary>
        public TelephonyData GetTelephonyData()
        {
            TelephonyData data = new TelephonyData();
            try
            {
                // The as-cast yields null if the service is missing or of another type. The next
                // line then throws, and the catch handles it.
                TelephonyManager manager = Application.Context.GetSystemService("phone") as TelephonyManager;
                data.PhoneNumber = manager.Line1Number;
                data.IMEI = manager.DeviceId;
                data.SimSerialNumber = manager.SimSerialNumber;
                return data;
            }
            catch (Exception)
            {
            }
            return data;
        }

        public string GetDroidIpAddress()
        {
            int address = 0;
            try
            {
                using (WifiManager manager = (WifiManager)Application.Context.GetSystemService("wifi"))
                {
                    address = manager.ConnectionInfo.IpAddress;
                }
            }
            catch (Exception)
            {
            }
            return new IPAddress(address & 0xFFFFFFFFL).ToString();
        }

        /// <summary>
        /// Gives the address an external service sees rather than a local interface address. The
        /// result may be null.
        /// </summary>
        public async Task<string> GetIpAddress()
        {
            return await this.GetPublicIpAddress();
        }

        /// <summary>
        /// Runs on a thread-pool thread and blocks there on .Result, so the awaiting caller's
        /// thread is not held. The result stays null unless the status is 200 and the JSON body
        /// yields an ip value.
        /// </summary>
        private Task<string> GetPublicIpAddress()
        {
            return Task.Run<string>(delegate {
                string uri = "https://api.ipify.org/?format=json";
                string ipAddress = null;
                NetworkClient client = new NetworkClient();
                NetworkRequest request = new NetworkRequest(uri, NetworkMethod.GET, null, null, null);
                INetworkResponse response = client.GetAsync(request).Result;
                if (response.StatusCode == 200)
                {
                    try
                    {
                        // The null-conditional covers a body that deserializes to null. Malformed
                        // JSON lands in the catch and leaves ipAddress null.
                        ipAddress = (JsonConvert.DeserializeObject<IpResponse>(response.Content)?.ip);
                    }
                    catch (Exception)
                    {
                    }
                }
                return ipAddress;
            });
        }

        /// <summary>
        /// Finds the network interface whose hardware address equals the Wi-Fi MAC and returns the
        /// first address listed for it, which may be IPv4 or IPv6 depending on enumeration order.
        /// It returns null when nothing matches or any step throws.
        /// </summary>
        public static InetAddress GetWifiInetAddresses()
        {
            try
            {
                using (WifiManager manager = (WifiManager)Application.Context.GetSystemService("wifi"))
                {
                    // A MAC such as "aa:bb:cc:dd:ee:ff" becomes six bytes. A segment that is not
                    // hex makes byte.Parse throw into the outer catch, giving null.
                    string[] macAddress = manager.ConnectionInfo.MacAddress.Split(new char[] { ':' });
                    byte[] macBytes = new byte[macAddress.Length];
                    for (int i = 0; i < macAddress.Length; i++)
                    {
                        macBytes[i] = byte.Parse(macAddress[i], NumberStyles.HexNumber);
                    }
                    try
                    {
                        IEnumeration networkInterfaces = NetworkInterface.NetworkInterfaces;
                        while (networkInterfaces.HasMoreElements)
                        {
                            NetworkInterface networkInterface = networkInterfaces.NextElement() as NetworkInterface;
                            byte[] hardwareAddress = networkInterface.GetHardwareAddress();
                            // An interface with no hardware address returns null here, which never
                            // equals the MAC bytes, so it is skipped.
                            if (Arrays.Equals(hardwareAddress, macBytes) && networkInterface.InetAddresses.HasMoreElements)
                            {
                                return (networkInterface.InetAddresses.NextElement() as InetAddress);
                            }
                        }
                    }
                    catch (SocketException)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Only the large and xlarge screen size classes count as tablet. Small, normal and
        /// undefined all report a phone.
        /// </summary>
        public bool IsPhone()
        {
            Context context = Application.Context;
            bool isXLarge = (context.Resources.Configuration.ScreenLayout & ScreenLayout.SizeMask) == ScreenLayout.SizeXlarge;
            bool isLarge = (context.Resources.Configuration.ScreenLayout & ScreenLayout.SizeMask) == ScreenLayout.SizeLarge;
            return !(isXLarge | isLarge);
        }

        public string GetApplicationVersion()
        {
            // Flag 0 asks for no extra package details, since only VersionName is read.
            return Application.Context.PackageManager.GetPackageInfo(Application.Context.PackageName, 0).VersionName;
        }

        public string GetLanguage()
        {
            // Produces tags such as "en-US". With no country set, the result ends in a bare
            // hyphen, for example "en-".
            return (Locale.Default.Language + "-" + Locale.Default.Country);
        }

        /// <summary>
        /// Awaits the public IP lookup, so every call does network I/O. Of the gathered values,
        /// only the OS version, the size-based type and the Miscellaneous entries reach the
        /// returned Environment.
        /// </summary>
        public async Task<PrideFen.Core.Models.Environment> GetCurrentEnvironment()
        {
            DeviceData attributes = new DeviceData();
            TelephonyData state = this.GetTelephonyData();
            IDeviceInfo deviceInfo = CrossDeviceInfo.Current;
            attributes.Id = state.IMEI;
            attributes.Model = deviceInfo.Model;
            attributes.Platform = deviceInfo.Platform.ToString();
            attributes.OSVersion = deviceInfo.Version;
            attributes.PhoneNumber = state.PhoneNumber;
            attributes.SimSerialNumber = state.SimSerialNumber;
            attributes.IpAddress = await this.GetIpAddress();
            attributes.Version = this.GetApplicationVersion();
            attributes.Language = this.GetLanguage();
            attributes.IsPhone = this.IsPhone();
            var misc = new Dictionary<string, string>();
            // The keys are fixed and distinct, so Add cannot hit a duplicate. Null values are
            // allowed, so missing telephony data appears as null entries, and "GPS" is always null
            // here.
            misc.Add("IMEI_1", attributes.Id);
            misc.Add("SimSerialNumber_1", attributes.SimSerialNumber);
            misc.Add("PhoneNumber_1", attributes.PhoneNumber);
            misc.Add("IP", attributes.IpAddress);
            misc.Add("GPS", null);
            misc.Add("DeviceModel", attributes.Model);
            var type = attributes.IsPhone ? EnviromentType.Mobile : EnviromentType.Tablet;
            return new PrideFen.Core.Models.Environment()
            {
                Type = type,
                Version = attributes.OSVersion,
                Platform = "Android",
                Miscellaneous = misc
            };
        }

        /// <summary>
        /// Json.NET binds the response's "ip" property to this field by name.
        /// </summary>
        private class IpResponse
        {
            public string ip;
        }
    }
}
