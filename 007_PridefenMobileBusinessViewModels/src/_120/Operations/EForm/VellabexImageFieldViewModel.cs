/*
 * A template field that holds a list of images; KnownType admits the fraud-check subtype where
 * this type is declared.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.EForm
{
    [DataContract]
    [KnownType(typeof(VellabexImageFraudFieldViewModel))]
    public class VellabexImageFieldViewModel : VellabexTemplateFieldViewModel
    {
        [DataMember]
        public IList<VellabexImageViewModel> Images { get; set; }


        public VellabexImageFieldViewModel()
        {
            // Images starts as an empty list, not null.
            Images = new List<VellabexImageViewModel>();
        }
    }
}
