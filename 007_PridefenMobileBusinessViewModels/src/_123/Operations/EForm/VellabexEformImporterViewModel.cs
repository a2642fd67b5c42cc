/*
 * Identifies an e-form import by a string id and a Pridefen address.
 */
using Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm
{
    [DataContract]
    public class VellabexEformImporterViewModel
    {
        #region Constructors

        public VellabexEformImporterViewModel()
        {
            // The address starts as a fresh object, so PridefenAddress is not null after
            // construction, while ID stays null.
            PridefenAddress = new VellabexPridefenAddressViewModel();
        }

        #endregion Construtors

        #region Data Members

        [DataMember]
        public string ID { get; set; }

        [DataMember]
        public VellabexPridefenAddressViewModel PridefenAddress { get; set; }

        #endregion Data Members




    }
}
