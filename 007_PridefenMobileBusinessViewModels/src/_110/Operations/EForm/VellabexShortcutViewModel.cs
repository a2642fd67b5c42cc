/*
 * A serializable shortcut that maps string keys to integer field ids for an external app. The
 * constructor starts with an empty map, an empty separation token and MaxElements of 1. The
 * external app stays null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.Operations.EForm
{
    [DataContract]
    public class VellabexShortcutViewModel
    {
        [DataMember]
        public Dictionary<string, int> FieldsToMap { get; set; }

        [DataMember]
        public VellabexExternalAppViewModel ExternalApp { get; set; }

        [DataMember]
        public string SeparationToken { get; set; }

        [DataMember]
        public int MaxElements { get; set; }

        public VellabexShortcutViewModel()
        {
            this.FieldsToMap = new Dictionary<string, int>();
            this.MaxElements = 1;
            this.SeparationToken = String.Empty;
        }
    }
}
