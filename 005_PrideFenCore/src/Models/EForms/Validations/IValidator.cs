/*
 * String comparison contract with one method for each non-None ValidationOperations member; each
 * compares two strings and returns a bool.
 */
namespace PrideFen.Core.Models.EForms.Validations
{
    public interface IValidator
    {
        bool Equal(string s1, string s2);
        bool NotEqual(string s1, string s2);
        bool Bigger(string s1, string s2);
        bool Smaller(string s1, string s2);
        bool BiggerEqual(string s1, string s2);
        bool SmallerEqual(string s1, string s2);
    }
}
