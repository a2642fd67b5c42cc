/*
 * Its implicit constructor runs the protected base constructor, leaving only empty placeholders.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.DomainEntities
{
    [DataContract]
    public class VellabexDocumentMobileNull : VellabexDocumentMobile
    {
    }
}
