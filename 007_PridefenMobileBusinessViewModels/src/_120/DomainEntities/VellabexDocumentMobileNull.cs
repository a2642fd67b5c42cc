/*
 * Null-object document whose constructor uses the protected base constructor, so its getters
 * return empty or default values.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.DomainEntities
{
    [DataContract]
    public class VellabexDocumentMobileNull : VellabexDocumentMobile
    {
        public VellabexDocumentMobileNull()
        {
        }
    }
}
