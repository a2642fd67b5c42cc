/*
 * Pairs an identifier with an address entity.
 */
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._16.DomainEntities;

namespace Pridefen.Mobile.Business.ViewModels.Versions._16.Operations.EForm
{
    [DataContract]
    public class VellabexEformImporterViewModel
    {
        [DataMember]
        public string ID { get; set; }

        [DataMember]
        public VellabexPridefenAddressViewModel PridefenAddress { get; set; }

        public VellabexEformImporterViewModel()
        {
            // Gives objects built in code a non-null address; the data contract serializer does
            // not run this constructor.
            PridefenAddress = new VellabexPridefenAddressViewModel();
        }
    }
}
