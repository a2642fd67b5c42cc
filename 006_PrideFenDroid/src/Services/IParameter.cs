/*
 * Lets a fragment receive the navigation parameter from the activity that hosts it.
 */
namespace PrideFen.Droid.Services
{
    public interface IParameter
    {
        object Parameter { get; set; }
    }
}
