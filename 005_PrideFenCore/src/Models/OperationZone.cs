namespace PrideFen.Core.Models
{
    /// <summary>
    /// The area of the app an operation belongs to (Operation.OperationZoneID).
    /// </summary>
    public enum OperationZone
    {
        EFormZone = 8
    }
}
