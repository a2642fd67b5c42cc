/*
 * Template field property kinds, explicitly numbered: Mandatory 0, Hidden 1, ReadOnly 2 and Values
 * 3.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Enumerators
{
    [DataContract(Namespace = "")]
    public enum TemplateFieldProperty
    {
        Mandatory = 0,
        Hidden = 1,
        ReadOnly = 2,
        Values = 3
    }
}
