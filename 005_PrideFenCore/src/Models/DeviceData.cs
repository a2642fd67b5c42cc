/*
 * Fields describing the device and its platform, OS, app version, SIM, network address and
 * language.
 */
namespace PrideFen.Core.Models
{
    [Preserve(AllMembers = true)]
    public class DeviceData
    {
        public string Id;
        public string Platform;
        public string OSVersion;
        public string Version;
        public string Model;
        public string PhoneNumber;
        public string SimSerialNumber;
        public string IpAddress;
        public bool IsPhone;
        public string Language;
    }
}
