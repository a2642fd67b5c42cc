namespace PrideFen.Core.Statics
{
    /// <summary>
    /// Messages told to the user during a capture.
    /// </summary>
    public static class SPEAK_MESSAGES
    {
        public static string TAKE_SELF_COR = "No face was found in the photo. Please take a selfie with your face in the frame.";
    }
}
