/*
 * Pairs a serializable importer id with an address. The constructor creates an empty address, so
 * PridefenAddress starts non-null.
 */
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._110.DomainEntities;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.Operations.EForm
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
            // DataContractSerializer does not run constructors when deserializing, so an input
            // without the address element leaves this property null.
            this.PridefenAddress = new VellabexPridefenAddressViewModel();
        }
    }
}
