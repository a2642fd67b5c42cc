/*
 * Database entry holding a connection string, which the serializer omits while it is null because
 * EmitDefaultValue is false.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.DomainEntities
{
    [DataContract]
    public class VellabexDatabaseViewModel : VellabexEntityBaseViewModel
    {
        public VellabexDatabaseViewModel()
        {
        }

        [DataMember(EmitDefaultValue = false)]
        public string ConnectionString { get; set; }
    }
}
