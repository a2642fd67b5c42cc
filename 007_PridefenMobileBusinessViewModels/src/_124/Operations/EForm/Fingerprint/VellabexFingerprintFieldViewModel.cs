/*
 * A fingerprint field type for e-form templates. It adds no members to
 * VellabexTemplateFieldViewModel and serializes as its own type.
 */
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm;

namespace Pridefen.Mobile.Business.ViewModels.Versions._124.Operations.EForm.Fingerprint
{
    [DataContract]
    public class VellabexFingerprintFieldViewModel : VellabexTemplateFieldViewModel
    {
        public VellabexFingerprintFieldViewModel()
        {
        }
    }
}
