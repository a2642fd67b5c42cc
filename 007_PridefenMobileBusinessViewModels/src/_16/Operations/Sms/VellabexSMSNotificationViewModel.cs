/*
 * An SMS notification record with addresses, text, notification flags and a notified date that is
 * serialized as an ISO 8601 round-trip string.
 */
using System;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._16.Operations.Sms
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
        /// The private string is the serialized member, under the name DateNotified, so the date
        /// travels as text.
        /// </summary>
        [DataMember(Name = "DateNotified")]
        private string FormattedReturnDate { get; set; }

        [IgnoreDataMember]
        public DateTime? DateNotified
        {
            // RoundtripKind keeps the Kind written by "o", so a UTC time ending in Z reads back as
            // UTC; a null string gives null.
            get { return FormattedReturnDate != null ? DateTime.Parse(FormattedReturnDate, null, System.Globalization.DateTimeStyles.RoundtripKind) : (DateTime?)null; }
            set { FormattedReturnDate = value.HasValue ? value.Value.ToString("o") : null; }
        }
    }
}
