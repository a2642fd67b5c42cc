/*
 * Defines an image field that holds a list of images, with a fraud-warning subtype declared as
 * known.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._18.Operations.EForm
{
    [KnownType(typeof(VellabexImageFraudFieldViewModel))]
    [DataContract]
    public class VellabexImageFieldViewModel : VellabexTemplateFieldViewModel
    {
        [DataMember]
        public IList<VellabexImageViewModel> Images { get; set; }

        public VellabexImageFieldViewModel()
        {
            // The list starts empty so images can be appended without a null check.
            Images = new List<VellabexImageViewModel>();
        }
    }
}
