/*
 * Holds a connection string. With EmitDefaultValue=false, a null string is left out of the
 * serialized output.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.DomainEntities
{
    [DataContract]
    public class VellabexDatabaseViewModel : VellabexEntityBaseViewModel
    {
        public VellabexDatabaseViewModel() { }

        [DataMember(EmitDefaultValue = false)]
        public string ConnectionString { get; set; }
    }
}
