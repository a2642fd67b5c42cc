/*
 * Carries an SMS message's destination and service-center addresses, its text and three
 * notification flags through a data contract. The notification date goes over the wire as text in
 * a private string member. The public nullable DateTime converts to and from that text on each
 * access.
 */
using System;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.Sms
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
        /// This private string is the member that gets serialized, under the name DateNotified.
        /// DataContractSerializer includes non-public members marked DataMember, while the public
        /// DateTime? below is excluded by IgnoreDataMember.
        /// </summary>
        [DataMember(Name = "DateNotified")]
        string FormattedReturnDate { get; set; }
        [IgnoreDataMember]
        public DateTime? DateNotified
        {
            get
            {
                // RoundtripKind keeps the DateTimeKind encoded by the "o" format, so a UTC value
                // written with a trailing Z parses back as UTC. Text that is not a valid date
                // throws FormatException on each read.
                if (FormattedReturnDate != null)
                    return DateTime.Parse(FormattedReturnDate, null, System.Globalization.DateTimeStyles.RoundtripKind);
                else
                    return null as DateTime?;
            }
            set
            {
                // The "o" format writes ISO 8601 with seven fractional digits and a Z or offset,
                // which the getter reads back without loss. Assigning null clears the stored text.
                FormattedReturnDate = value.HasValue ? value.Value.ToString("o") : null;
            }
        }
    }
}
