/*
 * Success flag; RefreshAllOperationsWithNewUseCase sets it to true and reports failures by
 * exception instead.
 */
namespace PrideFen.Core.UseCases.Operations.Models
{
    public class RefreshAllOperationsWithNewResponse
    {
        public bool Success { get; set; }

        public RefreshAllOperationsWithNewResponse(bool success)
        {
            Success = success;
        }
    }
}
