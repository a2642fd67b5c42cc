/*
 * Address made of a client id, a process guid and a database entry. Default values are omitted on
 * the wire, so ClientID 0, Guid.Empty and a null database are left out.
 */
using System;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.DomainEntities
{
    [DataContract]
    public class VellabexPridefenAddressViewModel : VellabexEntityBaseViewModel
    {
        public VellabexPridefenAddressViewModel()
        {
        }

        [DataMember(EmitDefaultValue = false)]
        public int ClientID { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public Guid ProcessID { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public VellabexDatabaseViewModel Database { get; set; }
    }
}
