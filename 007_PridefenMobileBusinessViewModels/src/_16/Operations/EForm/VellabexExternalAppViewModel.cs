using System;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._16.Operations.EForm
{
    /// <summary>
    /// Esta classe serve para definir quais aplicaçes externas devem ser abertas no app!
    /// </summary>
    [DataContract]
    public class VellabexExternalAppViewModel
    {
        /// <summary>
        /// Permite configurar, atraves de shortcut, quais aplicacoes abrir apenas em determinadas situacoes.
        /// </summary>
        [DataMember]
        public Guid ExternalAppID { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public VellabexExternalAppConfigurationViewModel Configuration { get; set; }

        /// <summary>
        /// Starts with empty texts and a bare base configuration. Callers replace the configuration
        /// with a typed subclass when one is needed.
        /// </summary>
        public VellabexExternalAppViewModel()
        {
            Description = Title = string.Empty;
            Configuration = new VellabexExternalAppConfigurationViewModel();
        }
    }
}
