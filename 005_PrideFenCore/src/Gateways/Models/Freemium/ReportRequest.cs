/*
 * Report payload. The constructor fills the eform id and description, intent app, error-or-success
 * text, user name and endpoint. Title, Description and FormInputs stay null until set, and every
 * property keeps a public setter.
 */
using System.Collections.Generic;

namespace PrideFen.Core.Gateways.Models.Freemium
{
    public class ReportRequest
    {
        public string Title { get; set; }

        public string Description { get; set; }

        public Dictionary<string, string> FormInputs { get; set; }

        public string EformId { get; set; }
        public string EformDescription { get; set; }
        public string IntentApp { get; set; }
        public string ErrorOrSuccess { get; set; }
        public string UserName { get; set; }
        public PrideFen.Core.Models.EndPoint EndPoint { get; set; }

        public ReportRequest(string pEformId, string pEformDescription, string pIntentApp, string pErrorOrSuccess, string pUserName,
            PrideFen.Core.Models.EndPoint pEndPoint)
        {
            EformId = pEformId;
            EformDescription = pEformDescription;
            IntentApp = pIntentApp;
            ErrorOrSuccess = pErrorOrSuccess;
            UserName = pUserName;
            EndPoint = pEndPoint;
        }
    }
}
