/*
 * A group-level validation that relates two field ids, ID1 and ID2, through a ValidationOperations
 * value, with a message.
 */
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Enumerators;
using Pridefen.Mobile.Business.ViewModels.Versions._16.DomainEntities;

namespace Pridefen.Mobile.Business.ViewModels.Versions._16.Operations.EForm
{
    [DataContract]
    public class VellabexMultipleFieldsLogicalValidationViewModel : VellabexMultipleFieldsValidationViewModel
    {
        [DataMember]
        public int ID1 { get; set; }

        [DataMember]
        public int ID2 { get; set; }

        [DataMember]
        public ValidationOperations Operation { get; set; }

        /// <summary>
        /// Nothing here sets Message, so it stays null unless supplied.
        /// </summary>
        [DataMember]
        public string Message { get; set; }
    }
}
