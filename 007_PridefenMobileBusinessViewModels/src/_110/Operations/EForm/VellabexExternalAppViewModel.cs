/*
 * References an external app by Guid, with description, title and configuration. The constructor
 * sets both strings to empty and assigns a bare base configuration, which a subtype instance can
 * replace.
 */
using System;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.Operations.EForm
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
            this.Description = this.Title = String.Empty;
            this.Configuration = new VellabexExternalAppConfigurationViewModel();
        }
    }
}
