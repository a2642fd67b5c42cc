/*
 * Carries the list of view models produced by a best-practices query, stored exactly as the
 * constructor receives it.
 */
using System.Collections.Generic;
using Pridefen.Mobile.Business.ViewModels.Versions._130.DomainEntities.BestPractices;

namespace PrideFen.Core.UseCases.BestPractices.Models
{
	public class GetBestPracticesResponse
	{
		public List<VellabexBestPracticesViewModel> TrainingViewModels { get; set; }

		public GetBestPracticesResponse(List<VellabexBestPracticesViewModel> pTrainingViewModels)
		{
			TrainingViewModels = pTrainingViewModels;
		}
	}
}
