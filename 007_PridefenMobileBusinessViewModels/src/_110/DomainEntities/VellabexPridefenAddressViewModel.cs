/*
 * A serializable address that ties a numeric client id and a process Guid to a database entry
 * holding a connection string.
 */
using System;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.DomainEntities
{
    [DataContract]
    public class VellabexPridefenAddressViewModel : VellabexEntityBaseViewModel
    {
        public VellabexPridefenAddressViewModel() { }

        [DataMember]
        public int ClientID { get; set; }

        [DataMember]
        public Guid ProcessID { get; set; }

        [DataMember]
        public VellabexDatabaseViewModel Database { get; set; }
    }
}
