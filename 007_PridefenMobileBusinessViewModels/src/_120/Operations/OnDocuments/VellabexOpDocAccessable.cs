/*
 * Marks one operation, by its string id, as able to access a document; SearchDocumentsViewModel
 * collects these and searches them.
 */
using System.Runtime.Serialization;


namespace Pridefen.Mobile.Business.ViewModels.Versions._120.Operations.OnDocuments
{
    [DataContract]
    public class VellabexOpDocAccessable
    {
        [DataMember]
        public string OperationId { get; set; }

        public VellabexOpDocAccessable(string pOperationId)
        {
            OperationId = pOperationId;
        }
    }
}
