/*
 * Points at a client id, a process Guid and a database. EmitDefaultValue=false drops a ClientID of
 * 0, a Guid.Empty ProcessID and a null Database.
 */
using System;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.DomainEntities
{
    [DataContract]
    public class VellabexPridefenAddressViewModel : VellabexEntityBaseViewModel
    {
        public VellabexPridefenAddressViewModel() { }

        [DataMember(EmitDefaultValue = false)]
        public int ClientID { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public Guid ProcessID { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public VellabexDatabaseViewModel Database { get; set; }
    }
}
