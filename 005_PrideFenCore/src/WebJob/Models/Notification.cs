/*
 * Message models addressed to a recipient: a base notification with text and a popup flag, plus
 * one subtype that adds an Enable flag and one that adds nothing.
 */
namespace WebJob.Models
{
    [PrideFen.Core.Preserve(AllMembers = true)]
    public class Notification
    {
        public string RecipientId { get; set; }

        public string Message { get; set; }

        public bool ShouldPopup { get; set; }
    }
    [PrideFen.Core.Preserve(AllMembers = true)]
    public class HistoryStateNotification : Notification
    {
        public bool Enable { get; set; }
    }
    [PrideFen.Core.Preserve(AllMembers = true)]
    public class RefreshHistoryNotification : Notification
    {
    }

}
