/*
 * Holds a database connection string. Because EmitDefaultValue is false, the member is left out of
 * serialized output when it is null.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._121.DomainEntities
{
    [DataContract]
    public class VellabexDatabaseViewModel : VellabexEntityBaseViewModel
    {
        [DataMember(EmitDefaultValue = false)]
        public string ConnectionString { get; set; }
    }
}
