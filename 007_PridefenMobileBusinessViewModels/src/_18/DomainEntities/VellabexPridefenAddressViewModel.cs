/*
 * Address data for a client: an integer client id, a process Guid and a database entity holding a
 * connection string, built on the _16 base entity.
 */
using System;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._16.DomainEntities;

namespace Pridefen.Mobile.Business.ViewModels.Versions._18.DomainEntities
{
    [DataContract]
    public class VellabexPridefenAddressViewModel : Pridefen.Mobile.Business.ViewModels.Versions._16.VellabexEntityBaseViewModel
    {
        [DataMember]
        public int ClientID { get; set; }

        [DataMember]
        public Guid ProcessID { get; set; }

        [DataMember]
        public VellabexDatabaseViewModel Database { get; set; }
    }
}
