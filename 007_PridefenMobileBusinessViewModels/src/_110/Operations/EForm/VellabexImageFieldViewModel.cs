/*
 * A template field holding a list of images that is empty at construction. The fraud field subtype
 * is declared as known, so it can appear where this type is expected.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.Operations.EForm
{
    [DataContract]
    [KnownType(typeof(VellabexImageFraudFieldViewModel))]
    public class VellabexImageFieldViewModel : VellabexTemplateFieldViewModel
    {
        [DataMember]
        public IList<VellabexImageViewModel> Images { get; set; }

        public VellabexImageFieldViewModel()
        {
            this.Images = new List<VellabexImageViewModel>();
        }
    }
}
