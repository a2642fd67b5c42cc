/*
 * Pairs a field id with one template-field property and the boolean that property takes. Unlike
 * its neighbours it has no data-contract attributes, so its public properties follow the
 * serializer's default rules.
 */
using Pridefen.Mobile.Business.ViewModels.Enumerators;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm
{
    public class VellabexComboValueAffectedFieldViewModel
    {
        #region Constructors

        public VellabexComboValueAffectedFieldViewModel()
        {
        }

        public VellabexComboValueAffectedFieldViewModel(int pFieldId, TemplateFieldProperty pFieldProperty, bool pFieldValue)
        {
            FieldId = pFieldId;
            FieldProperty = pFieldProperty;
            FieldValue = pFieldValue;
        }
        #endregion Constructors

        #region Data Members

        public int FieldId { get; set; }
        public TemplateFieldProperty FieldProperty { get; set; }
        public bool FieldValue { get; set; }

        #endregion Data Members

    }
}
