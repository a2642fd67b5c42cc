/*
 * Search request for one document by id, with a connection string and label ids.
 */
using System.Collections.Generic;

namespace PrideFen.Core.Models
{
    public class DocumentSearchRequestItemModel
    {
        public string DocId { get; set; }
        public string ConnectionString { get; set; }
        public List<int> LabelIds { get; set; }
    }
}
