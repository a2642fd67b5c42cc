/*
 * Audit trail entry made of a status, a date and a user, all kept as strings; the date is not
 * parsed.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.DomainEntities
{
    [DataContract]
    public class VellabexDocumentMobileLogEntry
    {
        public VellabexDocumentMobileLogEntry(string pStatus, string pDate, string pUser)
        {
            Status = pStatus;
            Date = pDate;
            User = pUser;
        }

        /// <summary>
        /// Because EmitDefaultValue is false, any of the three members is left out of the output
        /// while it is null.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string Status { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string Date { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string User { get; set; }
    }
}
