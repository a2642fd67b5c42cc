/*
 * Request to change a document's status by database, document GUID, transformation and username.
 */
namespace PrideFen.Core.Models
{
    public class VellabexChangeDocStatusRequestItemModel
    {
        public string pDestinationDatabase { get; set; }
        public string pDocumentGuid { get; set; }
        public string pTransformation { get; set; }
        public string pUserName { get; set; }
    }
}
