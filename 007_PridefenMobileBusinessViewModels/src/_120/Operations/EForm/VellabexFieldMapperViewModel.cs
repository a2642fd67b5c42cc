/*
 * Pairs a numeric field id on the Pridefen side with an external field id object; both are passed
 * to the constructor.
 */
using System.Runtime.Serialization;


namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.EForm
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
            PridefenFieldId = pPridefenFieldId;
            ExternalFieldId = pExternalFieldId;
        }
    }
}
