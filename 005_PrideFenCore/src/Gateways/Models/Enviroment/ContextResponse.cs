using System;

namespace PrideFen.Core.Gateways.Models.Enviroment
{
    /// <summary>
    /// Result of GetContextAsync: the context, together with a Url.
    /// </summary>
    public class ContextResponse
    {
        public Context Context { get; set; }
        public String Url { get; set; }
    }
}
