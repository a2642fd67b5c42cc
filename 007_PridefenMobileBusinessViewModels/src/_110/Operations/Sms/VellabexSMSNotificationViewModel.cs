/*
 * SMS notification record: destination and service center addresses, text, flags for sent and
 * delivery notification, whether it was notified, and the notify time stored as round-trip text.
 */
using System;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.Operations.Sms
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
        /// Private member that the serializer writes under the wire name DateNotified, so the wire
        /// carries round-trip text instead of a DateTime.
        /// </summary>
        [DataMember(Name = "DateNotified")]
        private string FormattedReturnDate { get; set; }

        /// <summary>
        /// Defines the date that the notified was sent
        /// </summary>
        [IgnoreDataMember]
        public DateTime? DateNotified
        {
            // Null text gives null; other text is parsed with RoundtripKind, so a value written
            // with a Z suffix comes back with Kind Utc; unparsable text throws FormatException.
            get => FormattedReturnDate != null
                ? (DateTime?) DateTime.Parse(FormattedReturnDate, null, System.Globalization.DateTimeStyles.RoundtripKind)
                : null;
            // The "o" format keeps full precision and the Kind marker; assigning null clears the
            // stored text.
            set => FormattedReturnDate = value?.ToString("o");
        }
    }
}
