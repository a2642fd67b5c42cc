/*
 * Fingerprint image formats numbered from 1, WSQ at 1 to PNG at 4, so the default 0 matches none.
 */
namespace PrideFen.Core.Models
{
    public enum FingerprintImageType
    {
        WSQ = 1, 
        JPEG, 
        BMP,
        PNG
    }
}
