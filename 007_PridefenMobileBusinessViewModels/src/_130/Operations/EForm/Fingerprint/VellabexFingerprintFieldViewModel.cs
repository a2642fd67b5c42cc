/*
 * A fingerprint template field type. It declares no members beyond VellabexTemplateFieldViewModel
 * but serializes as a type of its own.
 */
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm;

namespace Pridefen.Mobile.Business.ViewModels.Versions._130.Operations.EForm.Fingerprint
{
    [DataContract]
    public class VellabexFingerprintFieldViewModel : VellabexTemplateFieldViewModel
    {
        public VellabexFingerprintFieldViewModel()
        {
        }
    }

}
