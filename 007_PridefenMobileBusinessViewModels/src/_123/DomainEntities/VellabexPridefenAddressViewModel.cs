/*
 * Groups a numeric client id, a process GUID and database settings. Each is left out of serialized
 * output when it is zero, Guid.Empty or null.
 */
using System;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities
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
