/*
 * The signed-in user's profile and account flags.
 */
namespace PrideFen.Core.Models
{
    [Preserve(AllMembers = true)]
    public class User
    {
        public string Id;
        public string Culture;
        public bool IsFreemium;
        public bool IsReset;
        /// <summary>
        /// These strings start as "" rather than null; the other strings start as null.
        /// </summary>
        public string MobileNumber = "";
        public string Nome;
        public string Country = "";
        public string Region = "";
        public string FirebaseToken = "";
        /// <summary>
        /// Typed as object, so any JSON value can be held here without conversion.
        /// </summary>
        public object TimeZone;
        public string UserPhotoUrl;
        public string UserName;
        public string Email;
    }
}
