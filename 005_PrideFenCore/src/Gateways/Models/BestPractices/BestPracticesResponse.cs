using System.Collections.Generic;
using Newtonsoft.Json;

namespace PrideFen.Core.Gateways.Models.BestPractices
{
    /// <summary>
    /// Unlike the operation responses, Data starts as null until it is set.
    /// </summary>
    public class BestPracticesResponse : IResponse<List<BestPracticesEntry>>
    {
        public List<BestPracticesEntry> Data { get; set; }

        public Exceptions.Error Error { get; set; }
    }
}
