/*
 * Declares an empty internal class with only a parameterless constructor.
 */
namespace PrideFen.Droid.Helpers.Fingerprint
{
    internal class VerifyDialog
    {
        public VerifyDialog()
        {
        }
    }
}
