/*
 * Fingerprint process kinds, with Null as the default value 0.
 */
namespace PrideFen.Core.Models
{
    public enum FingerprintProcessType
    {
        Null,
        Enroll,
        Verify,
        FullHand
    }
}
