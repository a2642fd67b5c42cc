/*
 * Describes an external app by Guid, title and description, with a configuration object whose
 * runtime type may be any of the configuration base's known derived types.
 */
using System;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm
{
    [DataContract]
    public class VellabexExternalAppViewModel
    {
        #region Constructors

        public VellabexExternalAppViewModel()
        {
            Description = Title = string.Empty;
            // Starts with a plain base configuration, so Configuration is not null before a
            // concrete one is set.
            Configuration = new VellabexExternalAppConfigurationViewModel();
        }
        #endregion Constructors

        #region Data Members

        [DataMember]
        public Guid ExternalAppID { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public VellabexExternalAppConfigurationViewModel Configuration { get; set; }


        #endregion Data Members
    }
}
