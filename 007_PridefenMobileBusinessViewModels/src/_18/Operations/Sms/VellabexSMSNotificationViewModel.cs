/*
 * Describes an SMS notification: destination, service centre, text, two notification flags,
 * whether it was notified and when. The date travels as a string so that its format is fixed.
 */
using System;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._18.Operations.Sms
{
    /// <summary>
    /// Operação que notifica por SMS
    /// </summary>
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
        /// Serialized under the name DateNotified while the public DateTime? property is ignored,
        /// so the value on the wire is this ISO 8601 round-trip string.
        /// </summary>
        [DataMember(Name = "DateNotified")]
        private String FormattedReturnDate { get; set; }

        [IgnoreDataMember]
        public DateTime? DateNotified
        {
            get
            {
                // A null string reads back as null; RoundtripKind keeps the Kind, so a UTC value
                // written with a trailing Z parses back as UTC.
                return this.FormattedReturnDate != null ? DateTime.Parse(this.FormattedReturnDate, null, System.Globalization.DateTimeStyles.RoundtripKind) : (DateTime?)null;
            }
            set
            {
                // The "o" format keeps fractional seconds and, for UTC or local values, the zone
                // marker; null clears the string.
                this.FormattedReturnDate = value.HasValue ? value.Value.ToString("o") : null;
            }
        }
    }
}
