namespace PrideFen.Core.Statics
{
    /// <summary>
    /// Settings of the face detection service used by the selfie check. No subscription is
    /// configured in this build: the key and the address are left empty.
    /// </summary>
    public static class AppConstants
    {
        public static string MICROSOFT_SUBSCRIPTION_KEY = "";
        public static string IMAGE_API_URL = "";
    }
}
