/*
 * Holds one flag telling whether an update is needed.
 */
namespace PrideFen.Core.Models
{
    [Preserve(AllMembers = true)]
    public class FilesToSync
    {
        public bool Update { get; set; }
    }
}
