/*
 * Authentication rule choices numbered 0 to 3, with DEFAULT at 0 and ICCID_IMEI at 3.
 */
namespace PrideFen.Core.Models
{
    public enum VellabexAuthRule
    {
        DEFAULT,
        ICCID,
        IMEI,
        ICCID_IMEI
    }
}
