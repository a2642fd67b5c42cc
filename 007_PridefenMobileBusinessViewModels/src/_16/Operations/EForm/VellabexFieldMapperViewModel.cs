/*
 * Links an integer Pridefen field id to an external field id object.
 */
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Enumerators;
using Pridefen.Mobile.Business.ViewModels.Versions._16.Operations.EForm;

namespace Pridefen.Mobile.Business.ViewModels.Versions._16.Operations.EForm
{
    [DataContract]
    public class VellabexFieldMapperViewModel
    {
        [DataMember]
        public int PridefenFieldId { get; set; }

        [DataMember]
        public ExternalFieldIdViewModel ExternalFieldId { get; set; }
       
        /// <summary>
        /// No parameterless constructor is declared, so code creating one must supply both ids,
        /// which are stored as given.
        /// </summary>
        public VellabexFieldMapperViewModel(int pPridefenFieldId, ExternalFieldIdViewModel pExternalFieldId)
        {
            PridefenFieldId = pPridefenFieldId;
            ExternalFieldId = pExternalFieldId;
        }
    }
}
