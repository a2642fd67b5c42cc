/*
 * Gathers the default identifiers for each external app kind as GUID-formatted string constants.
 * Because they are const, their values are copied into calling code when it compiles, so a change
 * reaches other assemblies only once those are rebuilt.
 */
namespace PrideFen.Core.Forms.FormInputs
{
    //Wrapper around the external app IDs.
    public static class ExternalAppIDs
    {
        public const string BarCodeDefault = "6F086D35-D94C-4458-8B96-C364464B945B";
        public const string PDF417Default = "6FAE1F52-9DAE-406F-8580-586945B628C6";
        public const string QRCodeDefault = "25A32002-D30F-47E4-B4FB-954CF2541AB3";
        public const string ImageCaptureDefault = "DEA2C2F2-31FF-415C-A291-57F5B0B08511";
        public const string SignatureCaptureDefault = "3AB77AC9-7E2A-413C-81CC-4228DF6770AB";
        public const string FaceCaptureDefault = "28ECF928-B642-4D48-9EC4-06C13CCA447F";
        public const string MRZDefault = "2D640D8F-382B-4146-8583-71C136A8AA42";
        public const string FingerprintDefault = "B9617717-A42B-444A-A570-83C92EC1F9E1";
    }
}
