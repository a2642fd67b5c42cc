/*
 * Turns a chart's count query into an anonymous object for the count call's body, adding the user
 * name that the caller passes in beside the request.
 */
using PrideFen.Core.Gateways.Models.History;

namespace PrideFenWebServices.Mappers.History
{
    /// <summary>
    /// Maps a chart's count query to the body of the history chart's count call.
    /// </summary>
    public static class FetchCountSubmissionsMapper
    {
        public static object MapTo(FetchCountSubmissionsRequest pRequest, string pUserName)
        {
            // The property names here are the body's field names, so renaming one changes what the
            // call gets; Pids goes out as Processes, StartDate and EndDate as Start and End, and
            // OperationEndpoint as ConcreteOperation.
            return new
            {
                UserName = pUserName,
                DestinationAddress = pRequest.DestinationAddress,
                Processes = pRequest.Pids,
                ValidStates = pRequest.ValidStates,
                InvalidStates = pRequest.InvalidStates,
                ProcessingStates = pRequest.ProcessingStates,
                Start = pRequest.StartDate,
                End = pRequest.EndDate,
                ConcreteOperation = pRequest.OperationEndpoint
            };
        }
    }
}
