/*
 * One freemium report row, all strings: user name, e-form type and description, a success-or-error
 * status and the intent-app value sent.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.Reports.FreemiumReports
{
    [DataContract]
    public class VellabexFreemiumReportViewModel
    {
        #region Data Memebers
        [DataMember]
        public string Username { get; set; }
        [DataMember]
        public string EformType { get; set; }
        [DataMember]
        public string SuccessOrErrorStatus { get; set; }
        [DataMember]
        public string IntentAppSent { get; set; }
        [DataMember]
        public string EformDescription{ get; set; }

        #endregion Data Memebers
    }
}
