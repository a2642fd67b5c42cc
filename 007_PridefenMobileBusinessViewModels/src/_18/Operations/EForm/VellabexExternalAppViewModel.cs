/*
 * Describes an external app that a field can launch, with its ID, two texts and its configuration.
 */
using System;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._18.Operations.EForm
{
    [DataContract]
    public class VellabexExternalAppViewModel
    {
        [DataMember]
        public Guid ExternalAppID { get; set; }

        [DataMember]
        public String Description { get; set; }

        [DataMember]
        public String Title { get; set; }

        [DataMember]
        public VellabexExternalAppConfigurationViewModel Configuration { get; set; }

        public VellabexExternalAppViewModel()
        {
            Description = Title = string.Empty;
            // Configuration starts as the plain base type; assign a subtype such as image capture
            // or signature settings to give the app real options.
            Configuration = new VellabexExternalAppConfigurationViewModel();
        }
    }
}
