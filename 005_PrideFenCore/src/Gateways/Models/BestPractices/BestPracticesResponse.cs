/*
 * Response carrying a list of best-practice view models, built either from that list or from an
 * Error.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Pridefen.Mobile.Business.ViewModels.Versions._130.DomainEntities.BestPractices;

namespace PrideFen.Core.Gateways.Models.BestPractices
{
    public class BestPracticesResponse : Response<List<VellabexBestPracticesViewModel>>
    {
        public BestPracticesResponse(List<VellabexBestPracticesViewModel> pData) : base(pData) { }

        public BestPracticesResponse(Exceptions.Error pError) : base(pError) { }
    }
}
