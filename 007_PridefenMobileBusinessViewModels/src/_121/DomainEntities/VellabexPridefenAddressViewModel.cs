/*
 * Points an operation to a client number, a process Guid and a database. A zero ClientID, an empty
 * ProcessID and a null Database are omitted when serializing.
 */
using System;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._121.DomainEntities
{
    [DataContract]
    public class VellabexPridefenAddressViewModel : VellabexEntityBaseViewModel
    {
        [DataMember(EmitDefaultValue = false)]
        public int ClientID { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public Guid ProcessID { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public VellabexDatabaseViewModel Database { get; set; }
    }
}
