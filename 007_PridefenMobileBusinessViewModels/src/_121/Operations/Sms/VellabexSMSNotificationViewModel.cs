/*
 * An SMS notification: destination and service centre addresses, the text, the sent and delivery
 * notice flags, whether notification happened, and when. The time travels as an ISO 8601
 * round-trip string.
 */
namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.Sms
{
  using System;

  [System.Runtime.Serialization.DataContract]
  public class VellabexSMSNotificationViewModel
  {
    [System.Runtime.Serialization.DataMember]
    public string DestinationAddress { get; set; }

    [System.Runtime.Serialization.DataMember]
    public string ServiceCenterAddress { get; set; }

    [System.Runtime.Serialization.DataMember]
    public string Text { get; set; }

    [System.Runtime.Serialization.DataMember]
    public bool SentNotification { get; set; }

    [System.Runtime.Serialization.DataMember]
    public bool DeliveryNotification { get; set; }

    [System.Runtime.Serialization.DataMember]
    public bool WasNotified { get; set; }

    /// <summary>
    /// Serialized under the name DateNotified as "o" format text. It is private, so only the
    /// DateNotified property writes it.
    /// </summary>
    [System.Runtime.Serialization.DataMember(Name = "DateNotified")]
    private string FormattedReturnDate { get; set; }

    [System.Runtime.Serialization.IgnoreDataMember]
    public DateTime? DateNotified
    {
      get
      {
        // A null string gives a null DateTime. RoundtripKind keeps the Kind, so a value written as
        // UTC comes back with Kind Utc, not converted to local time.
        return (FormattedReturnDate != null) ? new DateTime?(DateTime.Parse(this.FormattedReturnDate, null, System.Globalization.DateTimeStyles.RoundtripKind)) : new DateTime?();
      }

      set
      {
        // Assigning null clears the stored string, so the value reads back as null.
        FormattedReturnDate = value.HasValue ? value.Value.ToString("o") : null;
      }
    }
  }
}
