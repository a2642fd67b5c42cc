/*
 * Validation outcomes; NoGo is the default value 0, so an unset result reads as NoGo.
 */
namespace PrideFen.Core.Models
{
    public enum ValidationResult
    {
        NoGo,
        AlertButContinue,
        OkToContinue,
        NoResult
    }
}
