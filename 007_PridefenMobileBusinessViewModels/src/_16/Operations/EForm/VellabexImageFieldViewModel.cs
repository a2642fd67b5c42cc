/*
 * A template field that holds a list of images; the fraud subclass is a known type, and the
 * constructor starts Images as an empty list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._16.Operations.EForm
{
    [KnownType(typeof(VellabexImageFraudFieldViewModel))]
    [DataContract]
    public class VellabexImageFieldViewModel : VellabexTemplateFieldViewModel
    {
        [DataMember]
        public IList<VellabexImageViewModel> Images { get; set; }

        public VellabexImageFieldViewModel()
        {
            Images = new List<VellabexImageViewModel>();
        }
    }
}
