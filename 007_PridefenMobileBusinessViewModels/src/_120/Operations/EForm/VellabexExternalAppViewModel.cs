/*
 * Describes an external app by Guid id, title and description; its settings are typed as the base
 * configuration, so any of the known configuration subtypes can be assigned.
 */
using System;
using System.Runtime.Serialization;


namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.EForm
{
    [DataContract]
    public class VellabexExternalAppViewModel
    {
        [DataMember]
        public Guid ExternalAppID { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public VellabexExternalAppConfigurationViewModel Configuration { get; set; }

        public VellabexExternalAppViewModel()
        {
            Description = Title = string.Empty;
            // Configuration starts as the empty base type until a concrete subtype replaces it.
            Configuration = new VellabexExternalAppConfigurationViewModel();
        }
    }
}
