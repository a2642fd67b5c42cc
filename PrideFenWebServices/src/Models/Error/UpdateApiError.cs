namespace PrideFenWebServices.Models.Error
{
    /// <summary>
    /// The refusal of an outdated app version, with where to get the new one.
    /// </summary>
    public class UpdateApiError
    {
        public string Message { get; set; }

        public string UrlPridefenMobileApp { get; set; }

        public bool IsDirectLink { get; set; }
    }
}
