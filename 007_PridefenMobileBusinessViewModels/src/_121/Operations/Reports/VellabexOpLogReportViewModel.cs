/*
 * Log report operation: a date range, state codes grouped as valid, invalid and processing, a list
 * of process Guids, a destination address and an endpoint.
 */
namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.Reports
{
  using System;
  using System.Collections.Generic;

  using DomainEntities;

  [System.Runtime.Serialization.DataContract]
  public class VellabexOpLogReportViewModel : VellabexOperationViewModel
  {
    /// <summary>
    /// Nothing here checks that StartDate comes before EndDate. Both default to DateTime.MinValue.
    /// </summary>
    [System.Runtime.Serialization.DataMember]
    public DateTime StartDate { get; set; }

    [System.Runtime.Serialization.DataMember]
    public DateTime EndDate { get; set; }

    /// <summary>
    /// The states are plain ints with no meaning defined in this class, and the three lists stay
    /// null until set.
    /// </summary>
    [System.Runtime.Serialization.DataMember]
    public List<int> ValidStates { get; set; }
    
    [System.Runtime.Serialization.DataMember]
    public List<int> InvalidStates { get; set; }
    
    [System.Runtime.Serialization.DataMember]
    public List<int> ProcessingStates { get; set; }
    
    [System.Runtime.Serialization.DataMember]
    public List<Guid> Processes { get; set; }
    
    [System.Runtime.Serialization.DataMember]
    public string DestinationAddress { get; set; }

    [System.Runtime.Serialization.DataMember]
    public VellabexEndPointViewModel Endpoint { get; set; }
  }
}
