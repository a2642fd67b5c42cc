using PrideFen.Core.Gateways.Models.History;

namespace PrideFenWebServices.Mappers.History
{
    /// <summary>
    /// Maps a submissions query to the body of the history chart's submissions call.
    /// </summary>
    public static class GetSubmissionsMapper
    {
        public static object MapTo(GetSubmissionsRequest pRequest, string pUserName)
        {
            return new
            {
                UserName = pUserName,
                DestinationAddress = pRequest.DestinationAddress,
                Processes = pRequest.Pids,
                States = pRequest.States,
                Start = pRequest.StartDate,
                End = pRequest.EndDate
            };
        }
    }
}
