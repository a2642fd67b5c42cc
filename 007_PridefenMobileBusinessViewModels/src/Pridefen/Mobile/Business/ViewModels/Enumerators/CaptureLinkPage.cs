/*
 * Link target pages; None is 0, the default for unset values.
 */
namespace Pridefen.Mobile.Business.ViewModels.Enumerators
{
    public enum CaptureLinkPage
    {
        None = 0,
        NotificationList,
        DocumentDetail,      
    }
}
