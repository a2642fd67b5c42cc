/*
 * Pairs an e-form ID with an address view model.
 */
using Pridefen.Mobile.Business.ViewModels.Versions._18.DomainEntities;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._18.Operations.EForm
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
            // The address starts as an empty instance, so objects built in code never expose a
            // null address.
            PridefenAddress = new VellabexPridefenAddressViewModel();
        }
    }
}
