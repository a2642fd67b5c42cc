namespace PrideFenWebServices.Models.Error
{
    /// <summary>
    /// The error body of the services: a message for the user and one for the logs.
    /// </summary>
    public class ApiError
    {
        public string Message { get; set; }

        public string InternalMessage { get; set; }
    }
}
