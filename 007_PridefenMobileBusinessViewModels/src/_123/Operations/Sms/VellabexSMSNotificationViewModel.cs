/*
 * Carries one SMS record through data-contract serialization: the addresses, the text, flags for
 * sent and delivery notification, whether notification happened, and when. On the wire the time is
 * a string member named DateNotified. Code reads and writes it through the nullable DateTime
 * property, which converts to and from that string.
 */
using System;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.Sms
{
    [DataContract]
    public class VellabexSMSNotificationViewModel
    {
        [DataMember]
        public string DestinationAddress { get; set; }

        [DataMember]
        public string ServiceCenterAddress { get; set; }

        [DataMember]
        public string Text { get; set; }

        [DataMember]
        public bool SentNotification { get; set; }

        [DataMember]
        public bool DeliveryNotification { get; set; }

        [DataMember]
        public bool WasNotified { get; set; }

        /// <summary>
        /// This is private but still serialized under the name DateNotified. It holds the ISO 8601
        /// round-trip ("o") text of the date, or null when no date is set.
        /// </summary>
        [DataMember(Name = "DateNotified")]
        private string FormattedReturnDate { get; set; }

        [IgnoreDataMember]
        public DateTime? DateNotified
        {
            get
            {
                // RoundtripKind restores the DateTimeKind that "o" wrote: UTC, local with offset,
                // or unspecified. Text that is not a valid date makes DateTime.Parse throw a
                // FormatException.
                return FormattedReturnDate != null ? DateTime.Parse(FormattedReturnDate, null, System.Globalization.DateTimeStyles.RoundtripKind) : (DateTime?) null;
            }
            set
            {
                FormattedReturnDate = value.HasValue ? value.Value.ToString("o") : null;
            }
        }
    }
}
