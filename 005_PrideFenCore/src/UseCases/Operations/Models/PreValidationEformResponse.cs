/*
 * Validity flag; PreValidationEformUseCase only ever constructs it with true.
 */
namespace PrideFen.Core.UseCases.Operations.Models
{
	public class PreValidationEformResponse
	{
		public bool IsValid { get; set; }

		public PreValidationEformResponse(bool pIsValid)
		{
			IsValid = pIsValid;
		}
	}
}
