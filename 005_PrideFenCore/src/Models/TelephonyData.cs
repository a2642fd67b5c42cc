/*
 * The phone number, IMEI and SIM serial read from the device.
 */
namespace PrideFen.Core.Models
{
    [Preserve(AllMembers = true)]
    public class TelephonyData
    {
        public string PhoneNumber;
        public string IMEI;
        public string SimSerialNumber;
    }
}
