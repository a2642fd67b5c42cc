/*
 * Null-object document built by the base protected constructor. Its ids are empty, and its data
 * and audit lists are empty.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._121.DomainEntities
{
    [DataContract]
    public class VellabexDocumentMobileNull : VellabexDocumentMobile
    {
        public VellabexDocumentMobileNull() : base() { }    
    }
}
