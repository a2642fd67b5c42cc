using PrideFen.Core.Exceptions;
using PrideFen.Core.Models;

namespace PrideFen.Core.Gateways.Models.Operations
{
    /// <summary>
    /// Returned by both GetEformAsync and GetNewEformAsync; Data is null until it is set.
    /// </summary>
    public class EFormResponse : IResponse<Eform>
    {
        public Eform Data { get; set; }

        public Exceptions.Error Error { get; set; }
    }
}
