/*
 * Identifies an e-form importer by a string ID together with its address.
 */
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._120.DomainEntities;


namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.EForm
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
            // The address starts as a fresh object, so callers can set its members without first
            // checking for null.
            PridefenAddress = new VellabexPridefenAddressViewModel();
        }
    }
}
