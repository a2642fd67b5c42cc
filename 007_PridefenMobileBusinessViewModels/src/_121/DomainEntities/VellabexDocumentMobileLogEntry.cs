/*
 * One audit-trail entry with status, date and user, all kept as plain strings. Null members are
 * omitted from serialized output.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._121.DomainEntities
{
    [DataContract]
    public class VellabexDocumentMobileLogEntry
    {
        [DataMember(EmitDefaultValue = false)]
        public string Status { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public string Date { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public string User { get; set; }

        public VellabexDocumentMobileLogEntry(string pStatus, string pDate, string pUser)
        {
            Status = pStatus;
            Date = pDate;
            User = pUser;
        }
    }
}
