/*
 * Fingerprint image formats with explicit, gapped values: WSQ 1 and BMP 3.
 */
namespace Pridefen.Mobile.Business.ViewModels.Enumerators
{
    public enum FingerprintImageType
    {
        WSQ = 1,
        BMP = 3
    }
}
