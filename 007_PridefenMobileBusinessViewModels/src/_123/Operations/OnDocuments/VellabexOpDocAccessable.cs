/*
 * Names one operation, by string id, that may access a document. SearchDocumentsViewModel collects
 * these.
 */
using System.Runtime.Serialization;


namespace Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.OnDocuments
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
