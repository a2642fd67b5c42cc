/*
 * Report fields for a freemium user: e-form type, intent sent, status, username.
 */
namespace PrideFen.Core.Models
{
    public class FreemiumReportModel
    {
        public string EformType { get; set; }
        public string IntentAppSent { get; set; }
        public string SuccessOrErrorStatus { get; set; }
        public string Username { get; set; }
    }
}
