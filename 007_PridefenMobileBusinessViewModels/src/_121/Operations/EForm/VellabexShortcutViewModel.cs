/*
 * Configures a shortcut to an external app: result keys mapped to template field ids, the app, a
 * separation token and a maximum element count.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.EForm
{
    [DataContract]
    public class VellabexShortcutViewModel
    {
        /// <summary>
        /// Dictionary: K: Results key, V: template field Id
        /// </summary>
        [DataMember]
        public Dictionary<string,int> FieldsToMap { get; set; }
        [DataMember]
        public VellabexExternalAppViewModel ExternalApp { get; set; }
        [DataMember]
        public string SeparationToken { get; set; }
        [DataMember]
        public int MaxElements { get; set; }

        /// <summary>
        /// Defaults are an empty map, one element and an empty token. They apply only to instances
        /// built in code, because DataContractSerializer bypasses constructors.
        /// </summary>
        public VellabexShortcutViewModel()
        {
            FieldsToMap = new Dictionary<string, int>();
            MaxElements = 1;
            SeparationToken = string.Empty;
        }
    }
}
