/*
 * Error for version validation that can carry a link and a direct-link flag, null and false by
 * default.
 */
namespace PrideFen.Core.Exceptions
{
    public class VersionValidationException : Error
    {
        public bool UrlIsDirectLink { get; private set; }
        public string UrlLink { get; private set; }

        public VersionValidationException(string pMessage, string UrlLink = null, bool UrlIsDirectLink = false) : base("VersionValidationException", pMessage)
        {
            // The parameters have the same names as these properties, so this. is what makes the
            // lines assign the properties.
            this.UrlIsDirectLink = UrlIsDirectLink;
            this.UrlLink = UrlLink;
        }
    }
}
