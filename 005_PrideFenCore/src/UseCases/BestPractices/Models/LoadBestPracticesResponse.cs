/*
 * Reports through one flag whether a best-practices load succeeded.
 */
namespace PrideFen.Core.UseCases.BestPractices.Models
{
	public class LoadBestPracticesResponse
	{
		public bool BestPraticesLoaded { get; set; }

        public LoadBestPracticesResponse(bool pBestPraticesLoaded)
		{
			BestPraticesLoaded = pBestPraticesLoaded;
		}
	}
}
