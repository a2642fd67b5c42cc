/*
 * Validation comparison operators, with None at 0 and the other six matching IValidator's methods.
 */
namespace PrideFen.Core.Models.EForms.Validations
{
    public enum ValidationOperations
    {
        None,
        Equal,
        NotEqual,
        Bigger,
        Smaller,
        BiggerEqual,
        SmallerEqual
    }
}
