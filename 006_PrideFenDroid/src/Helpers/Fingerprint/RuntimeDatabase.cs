/*
 * Declares an empty Java-backed internal class with a parameterless constructor.
 */
using Java.Lang;

namespace PrideFen.Droid.Helpers.Fingerprint
{
    internal class RuntimeDatabase : Object
    {
        public RuntimeDatabase()
        {
        }
    }
}
