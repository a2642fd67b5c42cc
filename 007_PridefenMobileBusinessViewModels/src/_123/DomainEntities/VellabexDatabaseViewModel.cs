/*
 * Entity holding a connection string, which is left out of serialized output when null.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities
{
    [DataContract]
    public class VellabexDatabaseViewModel : VellabexEntityBaseViewModel
    {
        [DataMember(EmitDefaultValue = false)]
        public string ConnectionString { get; set; }
    }
}
