/*
 * Maps a numeric field id to an external field id object. Both are set in the constructor and stay
 * settable afterwards.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._110.Operations.EForm
{
    [DataContract]
    public class VellabexFieldMapperViewModel
    {
        [DataMember]
        public int PridefenFieldId { get; set; }

        [DataMember]
        public ExternalFieldIdViewModel ExternalFieldId { get; set; }

        public VellabexFieldMapperViewModel(int pPridefenFieldId, ExternalFieldIdViewModel pExternalFieldId)
        {
            this.PridefenFieldId = pPridefenFieldId;
            this.ExternalFieldId = pExternalFieldId;
        }
    }
}
