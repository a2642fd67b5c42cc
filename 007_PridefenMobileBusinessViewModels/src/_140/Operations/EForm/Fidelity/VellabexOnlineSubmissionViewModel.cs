/*
 * An external multiple-field validation that also populates fields. Its constructor passes the
 * fields to validate, the endpoint and the fields to populate to the base. It always supplies a
 * new default ValidationTriggerEventViewModel as the trigger, so callers cannot choose one.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities;
using Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm;

namespace Pridefen.Mobile.Business.ViewModels.Versions._140.Operations.EForm.Fidelity
{

    [DataContract]
    public class VellabexOnlineSubmissionViewModel : VellabexMultipleFieldsPopulateExternalValidationViewModel
    {
        public VellabexOnlineSubmissionViewModel(List<int> pFieldsToValidate, VellabexEndPointViewModel pValidationEndpoint, List<int> pFieldsToPopulate) : base(pFieldsToValidate, pValidationEndpoint, new ValidationTriggerEventViewModel(), pFieldsToPopulate)
        { }
    }

}
