/*
 * One row of a freemium report, all strings: user name, e-form type and description, a success or
 * error status, and IntentAppSent.
 */
namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.Reports.FreemiumReports
{
  [System.Runtime.Serialization.DataContract]
  public class VellabexFreemiumReportViewModel
  {
    [System.Runtime.Serialization.DataMember]
    public string Username { get; set; }

    [System.Runtime.Serialization.DataMember]
    public string EformType { get; set; }

    [System.Runtime.Serialization.DataMember]
    public string SuccessOrErrorStatus { get; set; }

    [System.Runtime.Serialization.DataMember]
    public string IntentAppSent { get; set; }

    [System.Runtime.Serialization.DataMember]
    public string EformDescription { get; set; }
  }
}
