/*
 * Storage states with fixed values 0, 1 and 2; None, at 0, is also the enum default.
 */
namespace PrideFen.Core.Managers
{
    public enum EformStorageState
    {
        None = 0,
        Started = 1,
        Finshed = 2
    }
}
